/*
 * Menu button that loads its texture by content name, draws it centred on its position and tests
 * taps against a fixed 200x60 box around that centre, whatever the texture size. LoadContent must
 * run before Draw, because the texture and origin are set only there.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace LiquiDAsteroids.Ventanas.Menu
{
    public class ElementoMenu
    {
        private Vector2 TAMANO_BOTON = new Vector2(200, 60);
        protected Vector2 origen;
        protected Vector2 posicion;
        protected Texture2D textura;
        protected VentanaMenu menu;
        protected string boton;

        public ElementoMenu(VentanaMenu menu, Vector2 posicion, string boton)
        {
            this.menu = menu;
            this.posicion = posicion;
            this.boton = boton;
        }

        
        public void LoadContent()
        {
            textura = menu.GetContent().Load<Texture2D>(boton);
            // With the origin at the texture centre, posicion is the button's centre point when
            // drawn.
            origen = new Vector2(textura.Width / 2, textura.Height / 2);
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {

            spriteBatch.Draw(textura, posicion, null, Color.White, 0f, origen, 1f, SpriteEffects.None, 0f);

        }

        public bool ClickEnRango(Vector2 posicionClick)
        {
            bool inrango = false;

            // The edges count as inside; e.g. a button centred at (240, 340) accepts x from 140 to
            // 340 and y from 310 to 370.
            if((posicion.X - (TAMANO_BOTON.X / 2)) <= posicionClick.X && posicionClick.X <= (posicion.X + (TAMANO_BOTON.X / 2)) && (posicion.Y - (TAMANO_BOTON.Y / 2)) <= posicionClick.Y && posicionClick.Y <= (posicion.Y + (TAMANO_BOTON.Y / 2)))
            {
                inrango = true;
            }

            return inrango;
        }

    }
}
