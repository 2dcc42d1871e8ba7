/*
 * Falling pickup that carries a shot type, which each subclass sets in its constructor and
 * GetTipoDisparo reads back. It starts just above the top edge at a random x, falls at 60 px/s
 * plus a random extra from GenerarRandom(40), and FueraLimites reports once it has fully left
 * through the bottom.
 */
using Microsoft.Xna.Framework;

namespace LiquiDAsteroids
{
    public class KitDisparo: Sprite
    {

        /// <summary>
        /// Velocidad del kit de disparo
        /// </summary>
        private Vector2 velocidad = new Vector2(0,60);

        /// <summary>
        /// Resolución del kit de disparo
        /// </summary>
        private Vector2 resolucionKitDisparo = new Vector2(32, 32);

        protected int tipoDisparo;

        public KitDisparo(Ventanas.Juego.VentanaJuego game, string textoSprite) : base(game, textoSprite)
        {
            velocidad = new Vector2(velocidad.X, velocidad.Y + game.GenerarRandom(40));
        }

        public override void Initialize()
        {
            // The random offset plus 16 keeps the 32 px sprite's centre between 16 and width minus
            // 16, and y = -16 starts it half its height above the top.
            posicion = new Vector2(game.GenerarRandom((int)(game.GetResolucion().X - resolucionKitDisparo.X)) + resolucionKitDisparo.X / 2, 0 - resolucionKitDisparo.Y/2);
        }

        public override void Update(GameTime gameTime)
        {
            // Scaling by elapsed seconds keeps the fall speed per second, whatever the frame rate.
            posicion += velocidad * (float)gameTime.ElapsedGameTime.TotalSeconds;
        }

        public bool FueraLimites()
        {
            bool fuera = false;

            // This is true only once the top edge is below the screen, e.g. centre y above 816 at
            // height 800.
            if (posicion.Y - resolucionKitDisparo.Y / 2 > game.GetResolucion().Y)
            {
                fuera = true;
            }

            return fuera;
        }

        public int GetTipoDisparo() { return tipoDisparo; }
    }
}
