using Microsoft.Xna.Framework;

namespace LiquiDAsteroids
{
    /// <summary>
    /// Kit de vida que aumenta la vida del personaje cuando cae al inferior de la pantalla, así como cuando lo recoge el personaje
    /// </summary>
    public class KitVida : Sprite
    {
        /// <summary>
        /// Velocidad del kit de vida
        /// </summary>
        private Vector2 velocidad = new Vector2(0, 60);

        /// <summary>
        /// Resolución del kit de vida
        /// </summary>
        private Vector2 resolucionKitVida = new Vector2(32, 32);

        public KitVida(Ventanas.Juego.VentanaJuego game) : base(game, "Sprites/KitVida/KitVida")
        {
            // Adds 0 to 40 px/s so kits fall at different speeds.
            velocidad = new Vector2(velocidad.X, velocidad.Y + game.GenerarRandom(40));
        }

        public override void Initialize()
        {
            // X is kept so the 32 px kit is fully on screen. It starts at Y -100, so it takes a
            // moment before it appears.
            posicion = new Vector2(game.GenerarRandom((int)(game.GetResolucion().X - resolucionKitVida.X)) + resolucionKitVida.X / 2, -100);
        }

        public override void Update(GameTime gameTime)
        {
            posicion += velocidad * (float)gameTime.ElapsedGameTime.TotalSeconds;
        }

        /// <summary>
        /// Método que comprueba si el kit de vida ha salido de los límites de la pantalla por abajo
        /// </summary>
        /// <returns>Si el kit de vida ha salido o no</returns>
        public bool FueraLimites()
        {
            // True only when the whole kit is below the bottom edge.
            bool fuera = false;

            if (posicion.Y - resolucionKitVida.Y / 2 > game.GetResolucion().Y)
            {
                fuera = true;
            }

            return fuera;
        }
    }
}
