using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using LiquiDAsteroids.Ventanas.Juego;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace LiquiDAsteroids.Tests
{
    /// <summary>
    /// Runs the game as the program's start builds it, in its own loop, and plays a test's script
    /// there: each "yield return n" lets n updates of the game pass. Input goes through the X server
    /// with xdotool, as a player's mouse and keys do.
    /// </summary>
    static class Partida
    {
        public static LiquiDAsteroids Juego;

        public static VentanaJuego Ventana { get { return LiquiDAsteroids.ventanaActual as VentanaJuego; } }

        public static HUD Hud { get { return Campo<HUD>(Ventana, "hud"); } }

        /// <summary>
        /// True when the game closed itself before the script ended.
        /// </summary>
        public static bool Jugar(IEnumerable<int> guion)
        {
            LiquiDAsteroids.salir = false;
            try
            {
                using (Juego = Program.CrearJuego())
                {
                    Guion pasos = new Guion(Juego, guion.GetEnumerator());
                    Juego.Components.Add(pasos);
                    Juego.Run();
                    return !pasos.Terminado;
                }
            }
            finally
            {
                // MonoGame keeps the disposed game's GL context to delete it in the next game's loop,
                // when its display is already closed, which brings the process down: let it go.
                ((List<IntPtr>)typeof(GraphicsDevice).GetField("_disposeContexts", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
            }
        }

        class Guion : GameComponent
        {
            private readonly IEnumerator<int> pasos;
            private int espera;
            private bool visible;
            private int intentos;
            public bool Terminado;

            public Guion(Game game, IEnumerator<int> pasos) : base(game) { this.pasos = pasos; }

            public override void Update(GameTime gameTime)
            {
                // The script starts once the X server shows the window, so that clicks reach it.
                if (!visible)
                {
                    visible = Xdotool("search --onlyvisible --pid " + Environment.ProcessId) == 0;
                    espera = 2;
                    if (++intentos == 300) throw new TimeoutException("The game's window never showed.");
                    return;
                }
                if (Terminado || --espera > 0) return;
                if (pasos.MoveNext()) espera = pasos.Current;
                else { Terminado = true; Game.Exit(); }
            }
        }

        public static int Xdotool(string orden)
        {
            using (Process proceso = Process.Start(new ProcessStartInfo("xdotool", orden) { RedirectStandardOutput = true }))
            {
                proceso.StandardOutput.ReadToEnd();
                proceso.WaitForExit();
                return proceso.ExitCode;
            }
        }

        public static void Tocar(int x, int y, int veces = 1)
        {
            Rectangle ventana = Juego.Window.ClientBounds;
            Xdotool($"mousemove {ventana.X + x} {ventana.Y + y} click --repeat {veces} --delay 60 1");
        }

        public static T Campo<T>(object objeto, string nombre)
        {
            return (T)Buscar(objeto.GetType(), nombre).GetValue(objeto);
        }

        public static void Poner(object objeto, string nombre, object valor)
        {
            Buscar(objeto.GetType(), nombre).SetValue(objeto, valor);
        }

        private static FieldInfo Buscar(Type tipo, string nombre)
        {
            FieldInfo campo = tipo.GetField(nombre, BindingFlags.NonPublic | BindingFlags.Instance);
            return campo ?? Buscar(tipo.BaseType, nombre);
        }

        /// <summary>
        /// Loads a sprite as the game window does and puts it at (x, y), in the given list of the game.
        /// </summary>
        public static T Colocar<T>(T sprite, float x, float y, string lista) where T : Sprite
        {
            sprite.Initialize();
            sprite.LoadContent();
            Poner(sprite, "posicion", new Vector2(x, y));
            Campo<IList>(Ventana, lista).Add(sprite);
            return sprite;
        }

        public static bool EnJuego(Sprite sprite)
        {
            foreach (string lista in new[] { "listaDisparos", "listaAsteroides", "listaMarcianos", "listaKitVida", "listaKitDisparo" })
                if (Campo<IList>(Ventana, lista).Contains(sprite)) return true;
            return false;
        }

        /// <summary>
        /// What a drawing leaves on a clear 480x800 surface, pixel by pixel.
        /// </summary>
        public static Color[] Pintar(Action dibujo)
        {
            GraphicsDevice device = Juego.GraphicsDevice;
            using (RenderTarget2D superficie = new RenderTarget2D(device, 480, 800))
            {
                device.SetRenderTarget(superficie);
                device.Clear(Color.Transparent);
                dibujo();
                device.SetRenderTarget(null);
                Color[] pixeles = new Color[480 * 800];
                superficie.GetData(pixeles);
                return pixeles;
            }
        }

        /// <summary>
        /// The smallest rectangle that holds every pixel of that colour.
        /// </summary>
        public static Rectangle Caja(Color[] pixeles, string textura)
        {
            Texture2D imagen = Juego.Content.Load<Texture2D>(textura);
            Color[] colores = new Color[imagen.Width * imagen.Height];
            imagen.GetData(colores);
            int x0 = 480, y0 = 800, x1 = -1, y1 = -1;
            for (int i = 0; i < pixeles.Length; i++)
            {
                if (pixeles[i] != colores[0]) continue;
                x0 = Math.Min(x0, i % 480);
                x1 = Math.Max(x1, i % 480);
                y0 = Math.Min(y0, i / 480);
                y1 = Math.Max(y1, i / 480);
            }
            return new Rectangle(x0, y0, x1 - x0 + 1, y1 - y0 + 1);
        }

        public static Color[] PintarTexto(string texto)
        {
            SpriteFont fuente = Juego.Content.Load<SpriteFont>("Sprites/HUD/HUDFont");
            return PintarLote(lote => lote.DrawString(fuente, texto, Vector2.Zero, Color.White));
        }

        public static Color[] PintarHUD()
        {
            return PintarLote(lote => Hud.Draw(lote));
        }

        private static Color[] PintarLote(Action<SpriteBatch> dibujo)
        {
            SpriteBatch lote = new SpriteBatch(Juego.GraphicsDevice);
            return Pintar(() =>
            {
                lote.Begin();
                dibujo(lote);
                lote.End();
            });
        }
    }
}
