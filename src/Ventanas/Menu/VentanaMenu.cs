/*
 * Main menu with two buttons, play and exit. Each Update reads every queued tap and settles on at
 * most one action. Play builds a fresh game window through the game object; exit sets the static
 * exit flag, and the main loop calls Exit at its next Update. OnInit must run before Update,
 * because Update indexes the button list by position.
 */
using LiquiDAsteroids.Ventanas.Juego;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;

namespace LiquiDAsteroids.Ventanas.Menu
{
    public class VentanaMenu : Ventana
    {
        List<ElementoMenu> elementosMenu;
        TouchCollection toques;

        public VentanaMenu(LiquiDAsteroids liquidAsteroids) : base(liquidAsteroids)
        {
            elementosMenu = new List<ElementoMenu>();
        }

        public override void OnInit()
        {
            // Both buttons sit at x = 240, the middle of a 480 px screen. Index 0 is play and
            // index 1 is exit, the order Update relies on.
            ElementoMenu elementoMenuBotonJugar = new ElementoMenu(this, new Vector2(240, 340), "Menu/botonJugar");
            elementoMenuBotonJugar.LoadContent();

            ElementoMenu elementoMenuBotonSalir = new ElementoMenu(this, new Vector2(240, 460), "Menu/botonSalir");
            elementoMenuBotonSalir.LoadContent();

            elementosMenu.Add(elementoMenuBotonJugar);
            elementosMenu.Add(elementoMenuBotonSalir);
        }

        public override void Update(GameTime gameTime)
        {

            // The Back button only sets the exit flag, so the game closes on the next frame.
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                LiquiDAsteroids.salir = true;

            // Only taps are enabled, so other touches produce no gestures here.
            TouchPanel.EnabledGestures = Microsoft.Xna.Framework.Input.Touch.GestureType.Tap;

            int accion = 0;

            // The loop drains every queued gesture, so no tap carries over to the next frame.
            while (TouchPanel.IsGestureAvailable)
            {
                GestureSample toque = TouchPanel.ReadGesture();

                if (toque.GestureType == Microsoft.Xna.Framework.Input.Touch.GestureType.Tap)
                {
                    // The first button hit in a frame wins: once accion is 1, taps on exit are
                    // ignored, and the reverse. Repeated taps on the same button keep the same
                    // value.
                    if (elementosMenu[0].ClickEnRango(toque.Position) && accion != 2)
                    {
                        //El toque se ha hecho en el elementoMenu 0 y no se había tocado el 2

                        accion = 1;
                    } else if (elementosMenu[1].ClickEnRango(toque.Position) && accion != 1)
                    {
                        //El toque se ha hecho en el elementoMenu 1 y no se había tocado el 1

                        accion = 2;
                    }
                }
            }
            
            switch(accion)
            {
                case 1:    //El jugador ha pulsado jugar.
                    // This makes a new game window the current one, so this menu is no longer
                    // updated or drawn.
                    liquidAsteroids.ReiniciarVentanaJuego();
                    break;
                case 2:    //El jugador ha pulsado salir.
                    LiquiDAsteroids.salir = true;
                    break;
            }
        }

        public override void Draw(GameTime gameTime)
        {
            // A single Begin/End pair wraps every button draw.
            spriteBatch.Begin();

            foreach (ElementoMenu elemento in elementosMenu)
            {
                elemento.Draw(gameTime, spriteBatch);
            }
            
            spriteBatch.End();
        }
    }
}
