/*
 * Shot pickup with the KitDisparo2 sprite that grants the double shot type, DISPARO_DOBLE.
 */
namespace LiquiDAsteroids
{
    public class KitDisparo2 : KitDisparo
    {
        public KitDisparo2(Ventanas.Juego.VentanaJuego game) : base(game, "Sprites/KitsDisparo/KitDisparo2")
        {
            tipoDisparo = Sprites.Disparos.Disparo.DISPARO_DOBLE;
        }
    }
}
