/*
 * Static strip behind the HUD. Its centre sits at half the screen width and at y = 20, half its 40
 * px height, and Update is empty, so it never moves.
 */
using Microsoft.Xna.Framework;

namespace LiquiDAsteroids
{
    /// <summary>
    /// Fondo del HUD, es estático.
    /// </summary>
    public class HUDBackground : Sprite
    {
        private Vector2 resolucionHudBackground = new Vector2(480, 40);

        public HUDBackground(Ventanas.Juego.VentanaJuego game) : base(game, "Sprites/HUD/HUDBackground")
        {
        }

        public override void Initialize()
        {
            posicion = new Vector2(game.GetResolucion().X / 2, resolucionHudBackground.Y / 2);
        }

        public override void Update(GameTime gameTime)
        {
        }
    }
}
