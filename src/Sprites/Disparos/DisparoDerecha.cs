using Microsoft.Xna.Framework;

namespace LiquiDAsteroids.Sprites.Disparos
{
    /// <summary>
    /// Shot that starts to the right of the ship and travels straight up at 200 px/s.
    /// </summary>
    public class DisparoDerecha: Disparo
    {
        private Vector2 velocidad = new Vector2(0, -200);
        private Vector2 resolucionDisparo = new Vector2(5, 19);

        public DisparoDerecha(Ventanas.Juego.VentanaJuego game) : base(game, "Sprites/Disparos/DisparoHorizontal")
        {
        }

        public override void Initialize()
        {
            // Spawns 20 px right of and 30 px above the ship's centre.
            posicion = new Vector2(game.GetNave().GetPosicion().X + 20, game.GetNave().GetPosicion().Y - 30);
        }

        /// <summary>
        /// Método Update del disparo
        /// </summary>
        /// <param name="gameTime">Temporizador de juego</param>
        public override void Update(GameTime gameTime)
        {
            posicion += velocidad * (float)gameTime.ElapsedGameTime.TotalSeconds;
        }

        /// <summary>
        /// Metodo que devuelve si un disparo a salido de la ventana
        /// </summary>
        /// <returns>Si el disparo ha salido de la ventana</returns>
        public override bool FueraLimites()
        {
            bool fuera = false;

            // Leaves only through the top edge, because it has no horizontal speed.
            if (posicion.Y - resolucionDisparo.Y / 2 < 0)
            {
                fuera = true;
            }

            return fuera;
        }
    }
}
