/*
 * Shot pickup with the KitDisparo1 sprite that grants the simple shot type, DISPARO_SIMPLE.
 */
namespace LiquiDAsteroids
{
    public class KitDisparo1 : KitDisparo
    {

        public KitDisparo1(Ventanas.Juego.VentanaJuego game) : base(game, "Sprites/KitsDisparo/KitDisparo1")
        {
            tipoDisparo = Sprites.Disparos.Disparo.DISPARO_SIMPLE;
        }

    }
}
