/*
 * Shot pickup with the KitDisparo3 sprite that grants the triple shot type, DISPARO_TRIPLE.
 */
namespace LiquiDAsteroids
{
    public class KitDisparo3 : KitDisparo
    {

        public KitDisparo3(Ventanas.Juego.VentanaJuego game) : base(game, "Sprites/KitsDisparo/KitDisparo3")
        {
            tipoDisparo = Sprites.Disparos.Disparo.DISPARO_TRIPLE;
        }

    }
}
