using System.Collections.Generic;
using LiquiDAsteroids.Ventanas.Menu;
using Microsoft.Xna.Framework;
using Xunit;

namespace LiquiDAsteroids.Tests
{
    /// <summary>
    /// One test for each job of the game, played as a player plays it.
    /// </summary>
    public class Trabajos
    {
        [Fact]
        public void Arranque_AbreUnaVentanaVerticalEnElMenu()
        {
            Assert.False(Partida.Jugar(Guion()));
            IEnumerable<int> Guion()
            {
                Assert.Equal(new Point(480, 800), Partida.Juego.Window.ClientBounds.Size);
                Assert.IsType<VentanaMenu>(LiquiDAsteroids.ventanaActual);
                Color[] menu = Partida.Pintar(() => LiquiDAsteroids.ventanaActual.Draw(new GameTime()));
                Assert.Equal(new Rectangle(140, 310, 200, 60), Partida.Caja(menu, "Menu/botonJugar"));
                Assert.Equal(new Rectangle(140, 430, 200, 60), Partida.Caja(menu, "Menu/botonSalir"));
                yield break;
            }
        }
    }
}
