using System;
using System.Collections.Generic;
using LiquiDAsteroids.Ventanas;
using LiquiDAsteroids.Ventanas.Juego;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace LiquiDAsteroids
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public class LiquiDAsteroids : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        public static bool salir = false;
        /// <summary>
        /// Portrait back buffer of 480 by 800, which the sprites use for their bounds.
        /// </summary>
        private Vector2 resolucion = new Vector2(480, 800);

        public static Dictionary<string, Ventana> ventanas = new Dictionary<string, Ventana>();
        public static Ventana ventanaActual;
        // Inventamos un int para poder hacer el cambio de ventanas y salir del juego.
        public static int cambioPantalla;

        public LiquiDAsteroids()
        {
            this.graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            graphics.PreferredBackBufferWidth = (int)resolucion.X;
            graphics.PreferredBackBufferHeight = (int)resolucion.Y;
            // 333333 ticks is 33.3 ms, so the game targets 30 updates per second.
            this.TargetElapsedTime = TimeSpan.FromTicks(333333);

            // Sleeps 1 s between updates while the game is inactive, to save battery.
            this.InactiveSleepTime = TimeSpan.FromSeconds(1);

        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // The game opens on the menu. base.Initialize applies the 480x800 back buffer; the
            // game's own LoadContent, which it reaches, is empty.
            this.ReiniciarVentanaMenu();
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// game-specific content.
        /// </summary>
        protected override void UnloadContent()
        {

        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // The exit flag is read at the start of the next frame, so the frame that set it still
            // finishes.
            if (salir) Exit();
            cambioPantalla = 0;

            if (ventanaActual != null)
            {
                ventanaActual.Update(gameTime);
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);

            if (ventanaActual != null)
            {
                ventanaActual.Draw(gameTime);
            }

            base.Draw(gameTime);
        }

        /// <summary>
        /// Replaces any existing menu window, so the dictionary never holds two "Menu" keys and Add
        /// does not throw.
        /// </summary>
        public void ReiniciarVentanaMenu()
        {
            // Removemos posible ventana "Menu" si es que existe.
            if (ventanas.ContainsKey("Menu")) ventanas.Remove("Menu");
            // Añadimos la nueva ventana del menú.
            Ventanas.Menu.VentanaMenu ventana = new Ventanas.Menu.VentanaMenu(this);

            // Initialize runs before OnInit and LoadContent, so the window has the device and
            // content to load its buttons.
            ventana.Initialize(GraphicsDevice, Content);
            ventana.OnInit();
            ventana.LoadContent();

            ventanas.Add("Menu", ventana);
            // Como tenemos el diccionario, renderizaremos la ventana del menú.
            ventanaActual = ventanas["Menu"];
        }

        /// <summary>
        /// Replaces any previous game window, so each call starts from zero health and score state.
        /// </summary>
        public void ReiniciarVentanaJuego()
        {
            // Removemos posible ventana "Juego" si es que existe.
            if (ventanas.ContainsKey("Juego")) ventanas.Remove("Juego");
            // Añadimos la nueva ventana del juego.
            VentanaJuego ventana = new VentanaJuego(this);

            // The order is the same as for the menu: device and content first, then setup, then
            // loading.
            ventana.Initialize(GraphicsDevice, Content);
            ventana.OnInit();
            ventana.LoadContent();

            ventanas.Add("Juego", ventana);
            // Como tenemos el diccionario, renderizaremos la ventana del juego.
            ventanaActual = ventanas["Juego"];
        }
    }
}
