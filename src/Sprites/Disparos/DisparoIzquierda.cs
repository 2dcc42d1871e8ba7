using Microsoft.Xna.Framework;

namespace LiquiDAsteroids.Sprites.Disparos
{
    /// <summary>
    /// Straight shot that starts 20 px left of the ship and moves up at 200 px/s.
    /// </summary>
    public class DisparoIzquierda : Disparo
    {
        private Vector2 velocidad = new Vector2(0, -200);
        private Vector2 resolucionDisparo = new Vector2(5, 19);

        public DisparoIzquierda(Ventanas.Juego.VentanaJuego game) : base(game, "Sprites/Disparos/DisparoHorizontal")
        {
        }

        public override void Initialize()
        {
            // The 20 px offset mirrors the right-side shot, so a pair of these gives a double
            // shot.
            posicion = new Vector2(game.GetNave().GetPosicion().X - 20, game.GetNave().GetPosicion().Y - 30);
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

            // Only the top edge is checked, because X never changes.
            if (posicion.Y - resolucionDisparo.Y / 2 < 0)
            {
                fuera = true;
            }

            return fuera;
        }
    }
}
