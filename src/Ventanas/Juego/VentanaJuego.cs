/*
 * Runs the gameplay screen. It owns the ship, background, HUD and the lists of shots, asteroids,
 * marcianos and the two kinds of kit. Each Update either returns to the menu on Back, or moves
 * everything, spawns new objects by random chance, tests collisions and reports them to the HUD.
 * Finished objects are queued in the matching ...Borrar list and removed only after all iteration
 * is over, and the screen then returns to the menu if the HUD reports the end of the game. Sprites
 * call back into it for the play-area size, the ship, random numbers and new shots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using LiquiDAsteroids.Sprites.Disparos;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Input; 

namespace LiquiDAsteroids.Ventanas.Juego
{
    public class VentanaJuego : Ventana
    {
        //Resolución del area de juego
        private Vector2 resolucion = new Vector2(480, 800);

        //Sprites y objetos del juego
        private Background background;
        /// <summary>
        /// Created once in the constructor; shots read its position in their Initialize to spawn
        /// relative to it.
        /// </summary>
        private Nave nave;
        private HUDBackground hudBackground;
        private HUD hud;

        //Objetos de tipo Disparo
        private List<Disparo> listaDisparos;
        /// <summary>
        /// Holds shots to delete at the end of Update, because removing from listaDisparos inside a
        /// foreach over it would throw InvalidOperationException. The other ...Borrar lists work
        /// the same way.
        /// </summary>
        private List<Disparo> listaDisparosBorrar;

        //Objetos de tipo Asteroide
        private List<Asteroide> listaAsteroides;
        private List<Asteroide> listaAsteroidesBorrar;

        //Objetos de tipo Marciano
        private List<Marciano> listaMarcianos;
        private List<Marciano> listaMarcianosBorrar;

        //Objetos de tipo KitVida
        private List<KitVida> listaKitVida;
        private List<KitVida> listaKitVidaBorrar;

        //Objetos de tipo KitDisparo
        private List<KitDisparo> listaKitDisparo;
        private List<KitDisparo> listaKitDisparoBorrar;

        //Generador de numero aleatorio
        private Random random;

        //Constructor de la ventana de juego
        public VentanaJuego(LiquiDAsteroids liquidAsteroids) : base (liquidAsteroids){
            //Inicializamos childs
            background = new Background(this);
            nave = new Nave(this);

            listaDisparos = new List<Disparo>();
            listaDisparosBorrar = new List<Disparo>();

            listaAsteroides = new List<Asteroide>();
            listaAsteroidesBorrar = new List<Asteroide>();

            listaMarcianos = new List<Marciano>();
            listaMarcianosBorrar = new List<Marciano>();

            listaKitVida = new List<KitVida>();
            listaKitVidaBorrar = new List<KitVida>();

            listaKitDisparo = new List<KitDisparo>();
            listaKitDisparoBorrar = new List<KitDisparo>();

            hudBackground = new HUDBackground(this);
            hud = new HUD(this);

            // A single generator shared by the per-frame spawn rolls and by GenerarRandom, which
            // sprites use for their own random values.
            random = new Random();
        }

        //Lo que ocurre al inicializar la ventana de juego
        public override void OnInit()
        {
            background.Initialize();
            nave.Initialize();
            hudBackground.Initialize();
            hud.Initialize();
        }

        //Se cargan los sprites del juego
        public override void LoadContent()
        {
            // Called first because it creates the spriteBatch that Draw uses; the children then
            // load their textures through GetContent.
            base.LoadContent();
            background.LoadContent();
            nave.LoadContent();
            hudBackground.LoadContent();
            hud.LoadContent();
        }

        //Actualizar la ventana de juego
        public override void Update(GameTime gameTime)
        {
            GamePadState gamePadState = GamePad.GetState(PlayerIndex.One);

            // On Back, pending gestures are read and discarded so they are not handled later, then
            // control goes to the menu and the rest of this frame's update is skipped.
            if (gamePadState.Buttons.Back == ButtonState.Pressed)
            {
                    while (TouchPanel.IsGestureAvailable)
                        TouchPanel.ReadGesture();

                    liquidAsteroids.ReiniciarVentanaMenu();
            }

            else
            {
            //Update de los sprites
            nave.Update(gameTime);

            //Update de los disparos
            foreach (Disparo disparo in listaDisparos)
            {
                // Any new shots were added by GenerarDisparo inside nave.Update above, before this
                // loop starts, so listaDisparos is not changed while it is being enumerated.
                disparo.Update(gameTime);
            }

            // One chance in 60 per Update to spawn an asteroid; Initialize can run before
            // LoadContent because it only sets the position.
            if (random.Next(60) == 0)
            {
                Asteroide asteroide = new Asteroide(this);
                asteroide.Initialize();
                asteroide.LoadContent();
                listaAsteroides.Add(asteroide);
            }

            //Update de los asteroides
            foreach (Asteroide asteroide in listaAsteroides)
            {
                asteroide.Update(gameTime);

                //Comprobar la colisión con la nave
                if (asteroide.EsSolido() && comprobarColisiones(asteroide, nave))
                {
                    // The asteroid is made non-solid so the HUD is told only once, but it is not
                    // queued for removal: it keeps falling and being drawn until it leaves the
                    // screen.
                    hud.ChoqueAsteroide();
                    asteroide.CambiarEstado();
                }

                //Comprueba si el disparo ha chocado con el asteroide
                foreach (Disparo disparo in listaDisparos)
                {
                    // The EsSolido check means only the first overlapping shot in the list counts;
                    // later shots overlapping the same asteroid in this frame stay in play.
                    if (asteroide.EsSolido() && comprobarColisiones(asteroide, disparo))
                    {
                        hud.DisparoAsteroide();
                        asteroide.CambiarEstado();
                        listaAsteroidesBorrar.Add(asteroide);
                        // Both objects are only queued here, since deleting them now would modify
                        // the lists being enumerated.
                        listaDisparosBorrar.Add(disparo);
                    }
                }
            }

            // One chance in 100 per Update for a Marciano, which then follows the same ship and
            // shot collision pattern as the asteroids.
            if (random.Next(100) == 0)
            {
                Marciano marciano = new Marciano(this);
                marciano.Initialize();
                marciano.LoadContent();
                listaMarcianos.Add(marciano);
            }

            //Update de los marcianos
            foreach (Marciano marciano in listaMarcianos)
            {
                marciano.Update(gameTime);
                
                //Comprueba si el marciano ha chocado con la nave
                if (marciano.EsSolido() && comprobarColisiones(marciano, nave))
                {
                    hud.ChoqueMarciano();
                    marciano.CambiarEstado();
                }

                //Comprueba si el disparo ha chocado con el marciano
                foreach (Disparo disparo in listaDisparos)
                {
                    if (marciano.EsSolido() && comprobarColisiones(marciano, disparo))
                    {
                        hud.DisparoMarciano();
                        marciano.CambiarEstado();
                        listaMarcianosBorrar.Add(marciano);
                        listaDisparosBorrar.Add(disparo);
                    }
                }
            }

            // One chance in 600 per Update for a KitVida.
            if (random.Next(600) == 0)
            {
                KitVida kitVida = new KitVida(this);
                kitVida.Initialize();
                kitVida.LoadContent();
                listaKitVida.Add(kitVida);
            }

            //Update de los kitsVida
            foreach (KitVida kitVida in listaKitVida)
            {
                kitVida.Update(gameTime);

                //Comprueba si el kitVida ha chocado con la nave
                if (comprobarColisiones(kitVida, nave))
                {
                    // Kits have no solid-flag check; the kit is queued and removed at the end of
                    // this same Update, so hud.KitVida runs once per pickup.
                    hud.KitVida();
                    listaKitVidaBorrar.Add(kitVida);
                }
            }

            // One chance in 450 per Update; random.Next(4) then picks each of the four kit classes
            // with equal probability, with 0 giving KitDisparo4 and 3 falling through to
            // KitDisparo1 in the final else.
            if (random.Next(450) == 0)
            {
                int tipoDisparo = random.Next(4);

                if (tipoDisparo == 0)
                {
                    KitDisparo4 kitDisparo = new KitDisparo4(this);
                    kitDisparo.Initialize();
                    kitDisparo.LoadContent();
                    listaKitDisparo.Add(kitDisparo);
                }
                else if (tipoDisparo == 1)
                {
                    KitDisparo3 kitDisparo = new KitDisparo3(this);
                    kitDisparo.Initialize();
                    kitDisparo.LoadContent();
                    listaKitDisparo.Add(kitDisparo);
                }
                else if (tipoDisparo == 2)
                {
                    KitDisparo2 kitDisparo = new KitDisparo2(this);
                    kitDisparo.Initialize();
                    kitDisparo.LoadContent();
                    listaKitDisparo.Add(kitDisparo);
                }
                else
                {
                    KitDisparo1 kitDisparo = new KitDisparo1(this);
                    kitDisparo.Initialize();
                    kitDisparo.LoadContent();
                    listaKitDisparo.Add(kitDisparo);
                }
            }

            //Update de los kitsDisparo
            foreach (KitDisparo kitDisparo in listaKitDisparo)
            {
                kitDisparo.Update(gameTime);

                //Comprueba si el kitDisparo ha chocado con la nave
                if (comprobarColisiones(kitDisparo, nave))
                {
                    // The kit's level goes to the HUD before ReiniciarDisparos, and the kit is
                    // queued so it is collected only once.
                    hud.SetTipoDisparo(kitDisparo.GetTipoDisparo());
                    hud.ReiniciarDisparos();
                    listaKitDisparoBorrar.Add(kitDisparo);
                }
            }


            //Comprobar si el asteroide está fuera de los limites de la pantalla
            foreach (Asteroide asteroide in listaAsteroides)
            {
                // Bounds checks run after the collision passes, so an object can be queued twice,
                // for example a shot that hit something and also left the screen; List.Remove
                // returns false for an item already removed, so the repeat has no effect.
                if (asteroide.FueraLimites())
                {
                    listaAsteroidesBorrar.Add(asteroide);
                }
            }

            //Comprobar si el marciano está fuera de los limites de la pantalla
            foreach (Marciano marciano in listaMarcianos)
            {
                if (marciano.FueraLimites())
                {
                    listaMarcianosBorrar.Add(marciano);
                }
            }

            //Comprobar si el disparo está fuera de los limites de la pantalla
            foreach (Disparo disparo in listaDisparos)
            {
                if (disparo.FueraLimites())
                {
                    listaDisparosBorrar.Add(disparo);
                }
            }

            //Comprobar si el kitVida está fuera de los limites de la pantalla
            foreach (KitVida kitVida in listaKitVida)
            {
                if (kitVida.FueraLimites())
                {
                    listaKitVidaBorrar.Add(kitVida);
                }
            }

            //Comprobar si el kitDisparo está fuera de los limites de la pantalla
            foreach (KitDisparo kitDisparo in listaKitDisparo)
            {
                if (kitDisparo.FueraLimites())
                {
                    listaKitDisparoBorrar.Add(kitDisparo);
                }
            }

            //Borrado de asteroides fuera de limites del array
            foreach (Asteroide asteroide in listaAsteroidesBorrar)
            {
                // These loops run over the ...Borrar lists, not the live lists, so changing the
                // live lists here does not disturb an enumeration.
                listaAsteroides.Remove(asteroide);
            }

            // Clearing stops queued items from building up across frames; the same clear follows
            // each removal loop below.
            listaAsteroidesBorrar.Clear();

            //Borrado de marcianos fuera de limites del array
            foreach (Marciano marciano in listaMarcianosBorrar)
            {
                listaMarcianos.Remove(marciano);
            }

            listaMarcianosBorrar.Clear();

            //Borrado de disparos fuera de limites del array
            foreach (Disparo disparo in listaDisparosBorrar)
            {
                listaDisparos.Remove(disparo);
            }

            listaDisparosBorrar.Clear();

            //Borrado de los kitsVida fuera de limites del array
            foreach (KitVida kitVida in listaKitVidaBorrar)
            {
                listaKitVida.Remove(kitVida);
            }

            listaKitVidaBorrar.Clear();

            //Borrado de los kitsDisparo fuera de limites del array
            foreach (KitDisparo kitDisparo in listaKitDisparoBorrar)
            {
                listaKitDisparo.Remove(kitDisparo);
            }

            listaKitDisparoBorrar.Clear();

            // Checked after the removals, so the HUD state includes every hit of this frame;
            // gestures are discarded before switching to the menu, as for Back.
            if (hud.EsFinJuego())
            { 
                    while (TouchPanel.IsGestureAvailable)
                        TouchPanel.ReadGesture();

                    liquidAsteroids.ReiniciarVentanaMenu();
            }
            

                    }
        }

        //Dibujar la ventana de juego
        public override void Draw(GameTime gameTime)
        {
            // Sprites appear in call order, so the background is drawn first, then the ship and
            // the moving objects, and the HUD background and HUD last, on top of everything.
            spriteBatch.Begin();
            background.Draw(spriteBatch);
            nave.Draw(spriteBatch);
            
            foreach (Asteroide asteroide in listaAsteroides)
            {
                asteroide.Draw(spriteBatch);
            }

            foreach (Marciano marciano in listaMarcianos)
            {
                marciano.Draw(spriteBatch);
            }

            foreach (Disparo disparo in listaDisparos)
            {
                disparo.Draw(spriteBatch);
            }

            foreach (KitVida kitVida in listaKitVida)
            {
                kitVida.Draw(spriteBatch);
            }

            foreach (KitDisparo kitDisparo in listaKitDisparo)
            {
                kitDisparo.Draw(spriteBatch);
            }

            hudBackground.Draw(spriteBatch);
            hud.Draw(spriteBatch);

            spriteBatch.End();
        }

        //Obtener resolución de pantalla
        public Vector2 GetResolucion()
        {
            // A fixed 480x800 play area that sprites use for spawn positions and bounds checks; it
            // is not read from the graphics device.
            return resolucion;
        }

        //Obtener nave
        public Nave GetNave()
        {
            // Shots call this in Initialize to place themselves relative to the ship.
            return nave;
        }

        //Obtener lista de disparos
        public List<Disparo> GetListaDisparos()
        {
            // Returns the live list itself, so a caller that modifies it changes what Update and
            // Draw iterate.
            return listaDisparos;
        }

        //Generar disparo dependiendo del nivel de disparo
        public void GenerarDisparo()
        {
            // The HUD's current level picks both the volley and the cap on live shots: 4, 8, 12 or
            // 20 for levels 1 to 4. A level outside 1 to 4 fires nothing.
            if (hud.GetTipoDisparo() == Disparo.DISPARO_SIMPLE)
            {
                if (listaDisparos.Count < 4)
                {
                    // Single shots do not call ReducirCantidadDisparos, unlike the other levels.
                    DisparoCentral disparo = new DisparoCentral(this);
                    disparo.Initialize();
                    disparo.LoadContent();
                    listaDisparos.Add(disparo);
                }
            }

            else if (hud.GetTipoDisparo() == Disparo.DISPARO_DOBLE)
            {
                if (listaDisparos.Count < 8)
                {
                    DisparoIzquierda disparo1 = new DisparoIzquierda(this);
                    disparo1.Initialize();
                    disparo1.LoadContent();
                    listaDisparos.Add(disparo1);

                    DisparoDerecha disparo2 = new DisparoDerecha(this);
                    disparo2.Initialize();
                    disparo2.LoadContent();
                    listaDisparos.Add(disparo2);

                    // Called once per volley, not once per shot.
                    hud.ReducirCantidadDisparos();
                }
            }

            else if (hud.GetTipoDisparo() == Disparo.DISPARO_TRIPLE)
            {
                // The cap is checked against the count before adding, so a volley can go past it:
                // with 11 live shots the test passes and three more give 14.
                if (listaDisparos.Count < 12)
                {
                    DisparoLateralIzquierda disparo1 = new DisparoLateralIzquierda(this);
                    disparo1.Initialize();
                    disparo1.LoadContent();
                    listaDisparos.Add(disparo1);

                    DisparoCentral disparo2 = new DisparoCentral(this);
                    disparo2.Initialize();
                    disparo2.LoadContent();
                    listaDisparos.Add(disparo2);

                    DisparoLateralDerecha disparo3 = new DisparoLateralDerecha(this);
                    disparo3.Initialize();
                    disparo3.LoadContent();
                    listaDisparos.Add(disparo3);

                    hud.ReducirCantidadDisparos();
                }
            }

            else if (hud.GetTipoDisparo() == Disparo.DISPARO_ULTIMATE)
            {
                if (listaDisparos.Count < 20)
                {
                    // The ultimate volley adds five shots: the three of the triple volley plus the
                    // two classes used by the double volley.
                    DisparoLateralIzquierda disparo1 = new DisparoLateralIzquierda(this);
                    disparo1.Initialize();
                    disparo1.LoadContent();
                    listaDisparos.Add(disparo1);

                    DisparoIzquierda disparo2 = new DisparoIzquierda(this);
                    disparo2.Initialize();
                    disparo2.LoadContent();
                    listaDisparos.Add(disparo2);

                    DisparoCentral disparo3 = new DisparoCentral(this);
                    disparo3.Initialize();
                    disparo3.LoadContent();
                    listaDisparos.Add(disparo3);

                    DisparoDerecha disparo4 = new DisparoDerecha(this);
                    disparo4.Initialize();
                    disparo4.LoadContent();
                    listaDisparos.Add(disparo4);

                    DisparoLateralDerecha disparo5 = new DisparoLateralDerecha(this);
                    disparo5.Initialize();
                    disparo5.LoadContent();
                    listaDisparos.Add(disparo5);

                    hud.ReducirCantidadDisparos();
                }
            }

        }

        //Generador de número aleatorio
        public int GenerarRandom(int limite)
        {
            // Returns 0 up to limite - 1; Random.Next throws ArgumentOutOfRangeException for a
            // negative limite and returns 0 for 0.
            return random.Next(limite);
        }

        //Comprobar las colisiones de dos sprites
        public static bool comprobarColisiones(Sprite sprite1, Sprite sprite2)
        {
            bool chocado = false;

            // A cheap rectangle test comes first; the per-pixel test below runs only when the
            // bounding rectangles overlap.
            if (sprite1.GetRectanguloColisiones().Intersects(sprite2.GetRectanguloColisiones()))
            {
                //Hacemos una colisión a nivel de pixel

                //Variables that will hold the pixel data
                Color[] datosSprite1 = new Color[sprite1.GetTextura().Width * sprite1.GetTextura().Height];
                // Each array holds every texel of its texture, filled row by row by GetData.
                Color[] datosSprite2 = new Color[sprite2.GetTextura().Width * sprite2.GetTextura().Height];

                // Get the pixel data from each texture
                sprite1.GetTextura().GetData(datosSprite1);
                sprite2.GetTextura().GetData(datosSprite2);

                //Get the bounds of the rectangles
                Rectangle rectanguloSprite1 = sprite1.GetRectanguloColisiones();
                Rectangle rectanguloSprite2 = sprite2.GetRectanguloColisiones();

                //Calculate the intersecting rectangle
                int x1 = Math.Max(rectanguloSprite1.X, rectanguloSprite2.X);
                // This is the overlap of the two rectangles; for (0,0,10,10) and (5,5,10,10) it
                // gives x 5 to 10 and y 5 to 10, a 5x5 area scanned by the loops below.
                int x2 = Math.Min(rectanguloSprite1.X + rectanguloSprite1.Width, rectanguloSprite2.X + rectanguloSprite2.Width);
                int y1 = Math.Max(rectanguloSprite1.Y, rectanguloSprite2.Y);
                int y2 = Math.Min(rectanguloSprite1.Y + rectanguloSprite1.Height, rectanguloSprite2.Y + rectanguloSprite2.Height);

                for (int y = y1; y < y2; ++y)
                {
                    for (int x = x1; x < x2; ++x)
                    {
                        // A screen point maps to a texel index as local column plus local row
                        // times width. The rectangle width equals the texture width because
                        // GetRectanguloColisiones uses the texture size, so point (5,5) is index
                        // 55 in the first rectangle of the example above and index 0 in the
                        // second.
                        Color aColor = datosSprite1[(x - rectanguloSprite1.X) + (y - rectanguloSprite1.Y) * rectanguloSprite1.Width];
                        Color bColor = datosSprite2[(x - rectanguloSprite2.X) + (y - rectanguloSprite2.Y) * rectanguloSprite2.Width];

                        // A collision needs a non-transparent texel from both sprites at the same
                        // point, so overlapping transparent corners do not count.
                        if ((aColor.A > 0) && (bColor.A > 0))
                        {
                            chocado = true;
                            //Break away from the inner loop
                            break;
                        }
                    }
                }
            }
            // Stays false when the rectangles do not overlap or every shared point is transparent
            // in at least one texture.
            return chocado;
        }

    }
    

}
