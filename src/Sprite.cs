/*
 * Base for the game's sprites: it keeps a centre position, loads a texture through the game
 * screen's content manager, draws that texture centred on the position and builds the rectangle
 * used for collisions. Subclasses supply Initialize and Update.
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

namespace LiquiDAsteroids
{
    public abstract class Sprite
    {
        protected string nombreTextura;
        protected VentanaJuego game;
        protected Texture2D textura;

        protected Vector2 origen;
        protected Vector2 posicion;

        public Sprite(VentanaJuego game, string nombreTextura)
        {
            this.game = game;
            this.nombreTextura = nombreTextura;
        }

        //Cargar contenido
        public void LoadContent()
        {
            textura = game.GetContent().Load<Texture2D>(nombreTextura);
            // Integer halves of the texture size, so posicion acts as the centre; a 5-pixel-wide
            // texture gets an origin X of 2.
            origen = new Vector2(textura.Width / 2, textura.Height / 2);
        }

        //Inicializar el sprite
        public abstract void Initialize();

        //Actualizar el sprite 
        public abstract void Update(GameTime gameTime);

        //Dibujar el sprite
        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(textura, posicion, null, Color.White, 0f, origen, 1f, SpriteEffects.None, 0f);
        }

        //Obtener rectangulo de colisones
        public Rectangle GetRectanguloColisiones()
        {
            // Needs LoadContent first because it reads textura; a 64x64 texture at (240, 758)
            // gives the rectangle (208, 726, 64, 64).
            return new Rectangle((int)(posicion.X - origen.X), (int)(posicion.Y - origen.Y), textura.Width, textura.Height);
        }

        //Obtener posición del sprite
        public Vector2 GetPosicion()
        {
            return posicion;
        }
                     
        //Obtener textura del sprite
        public Texture2D GetTextura()
        {
            return textura;
        }

        /// <summary>
        /// Starts true and CambiarEstado only ever clears it, so a sprite that becomes non-solid
        /// stays non-solid.
        /// </summary>
        protected bool solido = true;

        //Comprueba si el sprite es solido
        public bool EsSolido()
        {
            return solido;
        }

        //Cambia el estado del sprite
        public void CambiarEstado()
        {
            solido = false;
        }

    }
}
