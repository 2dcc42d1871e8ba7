/*
 * A projectile that starts just above the ship's centre and travels straight up at 200 pixels per
 * second until its top edge crosses the top of the screen.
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
    public class DisparoCentral : Disparo
    {
        private Vector2 velocidad = new Vector2(0, -200);
        private Vector2 resolucionDisparo = new Vector2(5, 19); 

        public DisparoCentral(VentanaJuego game)
            : base(game, "Sprites/Disparos/DisparoHorizontal")
        {
            
        }

        public override void Initialize()
        {
            // 32 is half the ship's 64-pixel height, so the shot starts at the ship's top edge;
            // with the ship at Y 758 that is Y 726.
            posicion = new Vector2(game.GetNave().GetPosicion().X, game.GetNave().GetPosicion().Y - 32);
        }

        public override void Update(GameTime gameTime)
        {
            posicion = posicion + velocidad * (float)gameTime.ElapsedGameTime.TotalSeconds;
        }

        public override bool FueraLimites()
        {
            bool limite = false;

            // Fires as soon as the top edge passes 0, not once the shot is fully off screen; from
            // Y 726 that takes about (726 - 9.5) / 200 = 3.6 seconds.
            if (posicion.Y - resolucionDisparo.Y / 2 < 0)
            {
                limite = true;
            }

            return limite;

        }
    }
}
