/*
 * A projectile launched 20 pixels right of the ship and 30 above its centre that moves up and to
 * the right, removed once it crosses the top or leaves past the right edge.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using LiquiDAsteroids;
using LiquiDAsteroids.Ventanas.Juego;

namespace LiquiDAsteroids.Sprites.Disparos
{
    public class DisparoLateralDerecha : Disparo
    {
        /// <summary>
        /// 115.47 / 200 is about tan 30°, so the shot travels 30 degrees right of vertical at about
        /// 231 pixels per second.
        /// </summary>
        private Vector2 velocidad = new Vector2(115.47f, -200);
        private Vector2 resolucionDisparo = new Vector2(14, 19);

        public DisparoLateralDerecha(VentanaJuego game)
            : base(game, "Sprites/Disparos/DisparoDerecha")
        {

        }

        public override void Initialize()
        {
            posicion = new Vector2(game.GetNave().GetPosicion().X + 20, game.GetNave().GetPosicion().Y - 30);
        }

        public override void Update(GameTime gameTime)
        {
            posicion = posicion + velocidad * (float)gameTime.ElapsedGameTime.TotalSeconds;
        }

        public override bool FueraLimites()
        {
            bool limite = false;

            // From spawn X 260 the side test fires once X exceeds 487, after about 1.97 seconds,
            // which is before the top test at about 3.6 seconds, so with the ship centred the shot
            // leaves through the right side.
            if ((posicion.Y - resolucionDisparo.Y/2 < 0) || (posicion.X - resolucionDisparo.X/2 > game.GetResolucion().X))
            {
                limite = true;
            }

            return limite;

        }
    }
}
