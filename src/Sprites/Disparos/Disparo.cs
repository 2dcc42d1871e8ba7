/*
 * Common base for projectiles: the constants are the shot levels that the game screen compares
 * with the HUD's current level, and the empty Initialize and Update leave placement and movement
 * to subclasses.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using LiquiDAsteroids.Ventanas.Juego;
using Microsoft.Devices.Sensors;

namespace LiquiDAsteroids.Sprites.Disparos
{
    public class Disparo : Sprite
    {
        public const int DISPARO_SIMPLE = 1;
        public const int DISPARO_DOBLE = 2;
        public const int DISPARO_TRIPLE = 3;
        public const int DISPARO_ULTIMATE = 4; 

        public Disparo(VentanaJuego game, string nombreTextura)
            : base(game, nombreTextura) 
        {
            
        }

        public override void Initialize()
        {
            
        }

        public override void Update(GameTime gameTime)
        {

        }

        /// <summary>
        /// The default of false means a shot that does not override this is never removed by the
        /// screen's bounds check.
        /// </summary>
        public virtual bool FueraLimites()
        {
            return false;
        }
    }
}
