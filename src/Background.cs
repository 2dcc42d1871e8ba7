using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace LiquiDAsteroids
{
    /// <summary>
    /// Fondo de la ventana del juego, pues es estático.
    /// </summary>
    public class Background : Sprite
    {
        public Background(Ventanas.Juego.VentanaJuego game) : base(game, "Sprites/Background/Background")
        {
        }

        public override void Initialize()
        {
            // Centred on the screen, e.g. (240,400) at 480x800.
            posicion = new Vector2(game.GetResolucion().X / 2, game.GetResolucion().Y / 2);
        }

        public override void Update(GameTime gameTime)
        {
        }
    }
}
