using Microsoft.Xna.Framework;

namespace LiquiDAsteroids.Sprites.Disparos
{
    /// <summary>
    /// Diagonal shot going up and to the left. With -115.47 across and -200 up, the path is 30
    /// degrees from vertical, at about 231 px/s.
    /// </summary>
    public class DisparoLateralIzquierda : Disparo
    {
        private Vector2 velocidad = new Vector2(-115.47f, -200f);
        private Vector2 resolucionDisparo = new Vector2(14, 19);

        public DisparoLateralIzquierda(Ventanas.Juego.VentanaJuego game) : base(game, "Sprites/Disparos/DisparoIzquierda")
        {
        }

        public override void Initialize()
        {
            // Spawns 20 px left of and 30 px above the ship's centre.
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

            // It can leave through the top or the left edge, since it moves in both axes.
            if (posicion.Y - resolucionDisparo.Y / 2 < 0 || posicion.X + resolucionDisparo.X / 2 < 0)
            {
                fuera = true;
            }

            return fuera;
        }
    }
}
