/*
 * Models an asteroid that falls straight down at a random speed from a random column, moving by
 * speed times elapsed seconds until its top edge passes the bottom of the play area.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using LiquiDAsteroids.Ventanas.Juego;

namespace LiquiDAsteroids
{
    public class Asteroide : Sprite
    {
        private Vector2 resolucionAsteroide = new Vector2(150, 123);
        private Vector2 velocidad = new Vector2(0, 60);

        public Asteroide(VentanaJuego game):base(game, "Sprites/Enemigos/Asteroide")
        {
            // GenerarRandom(40) returns 0 to 39, so the downward speed ends up between 60 and 99
            // pixels per second.
            velocidad = new Vector2(velocidad.X, velocidad.Y + game.GenerarRandom(40));
        }

        //Inicializar asteroide
        public override void Initialize()
        {
            // X is 0 to 329 plus 75, so in the 480-wide area the centre stays in 75 to 404 and the
            // 150-wide asteroid fits fully on screen; Y of -61.5 starts it just above the top
            // edge.
            posicion = new Vector2(game.GenerarRandom((int)game.GetResolucion().X - (int)resolucionAsteroide.X) + resolucionAsteroide.X/2, 0 - resolucionAsteroide.Y/2);
        }

        //Actualizar asteroide
        public override void Update(GameTime gameTime)
        {
            posicion = posicion + velocidad * (float)gameTime.ElapsedGameTime.TotalSeconds;
        }

        //Comprobar si el asteroide está fuera de los limites de la pantalla
        public bool FueraLimites()
        {
            bool limite = false;

            // True only once the top edge is below the bottom of the area, so the whole asteroid
            // is off screen.
            if (posicion.Y - resolucionAsteroide.Y / 2 > game.GetResolucion().Y)
                limite = true;

            return limite;
        }

    }
}
