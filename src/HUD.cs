using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using LiquiDAsteroids.Sprites.Disparos;

namespace LiquiDAsteroids
{
    /// <summary>
    /// Muestra por pantalla, la puntuacion del jugador, la vida y el tipo de disparo que empleará el jugador. A su vez, estará clasificada por columnas, las cuales se dividen entre: HP, DMG, Disparos ó Puntos.
    /// </summary>
    public class HUD: Sprite
    {

        //------------------------------Constantes orientados al personaje----------------//
        /// <summary>
        /// Vida que tiene el personaje al comienzo de la partida.
        /// </summary>
        private const int VIDA_MAXIMA = 100;

        /// <summary>
        /// Daño que causan los asteroides al personaje.
        /// </summary>
        private const int DANO_ASTEROIDE = 15;

        /// <summary>
        /// Daño que causan los marcianos al personaje.
        /// </summary>
        private const int DANO_MARCIANO = 10;

        /// <summary>
        /// Cantidad de disparos que tiene cada tipo de disparo.
        /// </summary>
        private const int CANTIDAD_DISPAROS = 30;
        
        //---------------------------Constantes orientadas a distribuir puntos-------------//
        
        /// <summary>
        /// Puntos correspondientes a destrozar un asteroide.
        /// </summary>
        private const int PUNTOS_ASTEROIDE = 150;

        /// <summary>
        /// Puntos correspondientes a destrozar un marciano.
        /// </summary>
        private const int PUNTOS_MARCIANO = 100;


        //-----------------------------Constantes orientadas a curar---------------------//
        /// <summary>
        /// Vida que renueva el kit de vida al personaje.
        /// </summary>
        private const int KIT_VIDA = 35;

        //-------------------------------Atributos----------------------------------------//

        /// <summary>
        /// La fuente de escritura de las columnas.
        /// </summary>
        SpriteFont fuente;

        /// <summary>
        /// La vida que tiene el personaje
        /// </summary>
        private int vida;
        
        /// <summary>
        /// La cantidad de puntos que tiene el personaje
        /// </summary>
        private int puntuacion;

        /// <summary>
        /// El tipo de disparo que tendrá el personaje.
        /// </summary>
        private int tipoDisparo;

        /// <summary>
        /// Cantidad de disparo que tiene disponible el personaje en un tipo de disparo concreto.
        /// </summary>
        private int disparosRestantes;
        
        /// <summary>
        /// Constructor del HUD
        /// </summary>
        /// <param name="game">El juego de la ventana que muestra el HUD</param>
        public HUD(Ventanas.Juego.VentanaJuego game) : base(game, "HUD")
        {
        }
        /// <summary>
        /// Método para inicializar el HUD, comenzaremos con la vida máxima, 0 puntos y el tipo de disparo básico.
        /// </summary>
        public override void Initialize()
        {
            // Health starts at the maximum, score at 0, and the weapon at the basic type.
            this.vida = VIDA_MAXIMA;
            this.puntuacion = 0;
            this.tipoDisparo = Disparo.DISPARO_SIMPLE;
        }
        /// <summary>
        /// Metodo para actualizar el HUD, cálculos, ... 
        /// </summary>
        /// <param name="gameTime">Temporizador</param>
        public override void Update(GameTime gameTime)
        {
            

        }
        /// <summary>
        /// Carga de la fuente.
        /// </summary>
        public void LoadContent()
        {
            this.fuente = game.GetContent().Load<SpriteFont>("Sprites/HUD/HUDFont");
            
        }

        /// <summary>
        /// Método para renderizar los elementos del juego.
        /// </summary>
        /// <param name="spriteBatch">Látiz que permite renderizar los elementos del juego</param>
        public void Draw(SpriteBatch spriteBatch)
        {
            // The basic weapon shows no shot count. Other types append the remaining shots after a
            // dash.
            if(tipoDisparo == Disparo.DISPARO_SIMPLE)
            {
                spriteBatch.DrawString(this.fuente, "Vida: " + this.vida + "hp - Puntuacion: " + this.puntuacion + " ", Vector2.Zero, Color.White);

            }
            else
            {
                spriteBatch.DrawString(this.fuente, "Vida: " + this.vida + "hp - Puntuacion: " + this.puntuacion + "-" + disparosRestantes + " ", Vector2.Zero, Color.White);

            }
        }

        /// <summary>
        /// Si el disparo toca a un asteroide, el personaje aumenta la puntuación en los puntos correspondientes.
        /// </summary>
        public void DisparoAsteroide()
        {
            this.puntuacion += PUNTOS_ASTEROIDE;
        }

        /// <summary>
        /// Si el disparo toca a un marciano, el personaje aumenta la puntuación en los puntos correspondientes.
        /// </summary>
        public void DisparoMarciano()
        {
            this.puntuacion += PUNTOS_MARCIANO;
        }

        /// <summary>
        /// Si el personaje se estrella con un asteroide, este le resta vida.
        /// </summary>
        public void ChoqueAsteroide()
        {
            // Health is not clamped at 0 and may go negative. EsFinJuego treats any value of 0 or
            // less as the end.
            this.vida -= DANO_ASTEROIDE;
        }

        /// <summary>
        /// Si el personaje se estrella con un marciano, este le resta vida.
        /// </summary>
        public void ChoqueMarciano()
        {
            this.vida -= DANO_MARCIANO;
        }

        public void KitVida()
        {
            this.vida += KIT_VIDA;
            // Caps healing at VIDA_MAXIMA. Example: 80 + 35 gives 100, not 115.
            if(this.vida > VIDA_MAXIMA)
            {
                this.vida = VIDA_MAXIMA;
            }
        }

        public int GetTipoDisparo() { return tipoDisparo; }
        public void SetTipoDisparo(int tipoDisparo) { this.tipoDisparo = tipoDisparo; }

        /// <summary>
        /// Gives 30 shots, which the caller should pair with SetTipoDisparo when a kit is picked
        /// up.
        /// </summary>
        public void ReiniciarDisparos() { disparosRestantes = CANTIDAD_DISPAROS; }
        public void ReducirCantidadDisparos()
        {
            disparosRestantes--;
            // When the count reaches 0, the weapon falls back to type 1, the unlimited basic shot.
            if (disparosRestantes <= 0)
            {
                tipoDisparo = Disparo.DISPARO_SIMPLE;
            }
        }

        public bool EsFinJuego()
        {
            bool finJuego = false;
            // The game ends at exactly 0 health as well as below it.
            if (this.vida <= 0)
            {
                finJuego = true;
            }
            return finJuego;
        }

    }
}
