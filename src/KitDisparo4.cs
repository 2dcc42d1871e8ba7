/*
 * Shot pickup with the KitDisparo4 sprite that grants the shot type DISPARO_ULTIMATE.
 */
namespace LiquiDAsteroids
{
    public class KitDisparo4 : KitDisparo
    {

        public KitDisparo4(Ventanas.Juego.VentanaJuego game) : base(game, "Sprites/KitsDisparo/KitDisparo4")
        {
            tipoDisparo = Sprites.Disparos.Disparo.DISPARO_ULTIMATE;
        }

    }
}
