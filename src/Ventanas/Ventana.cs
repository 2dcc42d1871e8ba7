using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace LiquiDAsteroids.Ventanas
{
    /// <summary>
    /// Base screen. Initialize must run before LoadContent so that the device and content manager
    /// exist.
    /// </summary>
    public class Ventana

    {
        protected GraphicsDevice device;
        protected ContentManager content;
        protected SpriteBatch spriteBatch;
        protected LiquiDAsteroids liquidAsteroids;

        //Constructor de la clase Ventana
        public Ventana(LiquiDAsteroids la)
        {
            this.liquidAsteroids = la;
        }

        //Inicializar ventana
        public void Initialize(GraphicsDevice device, ContentManager content){

            this.device = device;
            this.content = content;
        
        }

        //Método que se ejecuta al inicializar la ventana
        public virtual void OnInit()
        {

        }

        //Cargar el contenido de la ventana
        public virtual void LoadContent()
        {
            // The SpriteBatch needs the device stored by Initialize.
            spriteBatch = new SpriteBatch(device);
        }

        //Actualizar ventana
        public virtual void Update(GameTime gameTime){

        }

        //Dibujar ventana
        public virtual void Draw(GameTime gameTime)
        {
        
        }

        //Obtener el ContentManager
        public ContentManager GetContent()
        {
            // Sprites load their textures through this, so it is null until Initialize has run.
            return this.content;
        }

    }

}
