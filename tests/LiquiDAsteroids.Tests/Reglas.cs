/*
 * Checks the game's fixed rules by playing short scripts inside the running game through Partida.
 * Each played test first calls ReiniciarVentanaJuego, then places sprites straight into the
 * window's lists or calls the HUD. It lets a set number of updates pass with yield return and
 * asserts on the lists, positions and HUD fields, which it reads by reflection. The HUD test alone
 * runs with no game loop, on a window built with a null game.
 */
using System.Collections.Generic;
using System.Linq;
using LiquiDAsteroids.Sprites.Disparos;
using LiquiDAsteroids.Ventanas.Juego;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace LiquiDAsteroids.Tests
{
    /// <summary>
    /// The rules that the jobs rest on.
    /// </summary>
    public class Reglas
    {
        [Fact]
        public void LoQueSaleDeLaPantallaSeBorraYLoDemasSigue()
        {
            // Jugar returns false when the script ran to its end with the game still open; the
            // local iterator below runs inside the game's loop, one step per yield.
            Assert.False(Partida.Jugar(Guion()));
            IEnumerable<int> Guion()
            {
                Partida.Juego.ReiniciarVentanaJuego();
                VentanaJuego juego = Partida.Ventana;
                // Shots by the top or a side, falling things by the bottom; each pair sits just past
                // and just inside its edge after the update's move.
                Sprite[] fuera =
                {
                    Partida.Colocar(new DisparoCentral(juego), 240, 12, "listaDisparos"),
                    Partida.Colocar(new DisparoLateralDerecha(juego), 490, 400, "listaDisparos"),
                    Partida.Colocar(new DisparoLateralIzquierda(juego), -10, 400, "listaDisparos"),
                    Partida.Colocar(new Asteroide(juego), 100, 862, "listaAsteroides"),
                    Partida.Colocar(new Marciano(juego), 100, 856, "listaMarcianos"),
                    Partida.Colocar(new KitVida(juego), 100, 817, "listaKitVida"),
                    Partida.Colocar(new KitDisparo1(juego), 100, 817, "listaKitDisparo"),
                };
                Sprite[] dentro =
                {
                    Partida.Colocar(new DisparoCentral(juego), 240, 30, "listaDisparos"),
                    Partida.Colocar(new DisparoLateralDerecha(juego), 480, 400, "listaDisparos"),
                    Partida.Colocar(new DisparoLateralIzquierda(juego), 0, 400, "listaDisparos"),
                    Partida.Colocar(new Asteroide(juego), 100, 850, "listaAsteroides"),
                    Partida.Colocar(new Marciano(juego), 100, 845, "listaMarcianos"),
                    Partida.Colocar(new KitVida(juego), 100, 810, "listaKitVida"),
                    Partida.Colocar(new KitDisparo1(juego), 100, 810, "listaKitDisparo"),
                };
                // This single update is where the game must move each sprite once and drop the
                // ones past their edge.
                yield return 1;
                // The type name is the assert's message, so a failure names the sprite that was
                // kept or dropped wrongly.
                Assert.All(fuera, sprite => Assert.False(Partida.EnJuego(sprite), sprite.GetType().Name));
                Assert.All(dentro, sprite => Assert.True(Partida.EnJuego(sprite), sprite.GetType().Name));
            }
        }

        [Fact]
        public void LasColisionesSonPixelAPixelYLoTransparenteNoChoca()
        {
            Assert.False(Partida.Jugar(Guion()));
            IEnumerable<int> Guion()
            {
                Partida.Juego.ReiniciarVentanaJuego();
                Nave nave = Partida.Ventana.GetNave();
                // A 40x64 sprite that is opaque in its bottom right quarter only.
                Texture2D cuarto = new Texture2D(Partida.Juego.GraphicsDevice, 40, 64);
                // Pixel i sits at column i % 40 and row i / 40, so i = 1300 (column 20, row 32) is
                // the first opaque one and i = 1299 (column 19, row 32) stays transparent.
                cuarto.SetData(Enumerable.Range(0, 40 * 64).Select(i => i % 40 >= 20 && i / 40 >= 32 ? Color.White : Color.Transparent).ToArray());
                Asteroide roca = new Asteroide(Partida.Ventana);
                Partida.Poner(roca, "textura", cuarto);
                // With origin (20, 32), the rock at (x, y) covers x-20 to x+19 and y-32 to y+31,
                // and its opaque quarter covers x to x+19 and y to y+31.
                Partida.Poner(roca, "origen", new Vector2(20, 32));

                // The ship spans x 208-271 and y 726-789: the rock's rectangle meets it on its
                // transparent left columns, on its transparent top rows, then on its opaque corner.
                foreach (var (x, y, choca) in new[] { (290f, 758f, false), (250f, 808f, false), (250f, 708f, true) })
                {
                    // At (290, 758) the rock spans x 270-309 and meets the ship only on its
                    // columns 0-1. At (250, 808) it spans y 776-839 and meets it only on rows
                    // 0-13. At (250, 708) its opaque part, x 250-269 and y 708-739, overlaps the
                    // ship on y 726-739.
                    Partida.Poner(roca, "posicion", new Vector2(x, y));
                    Assert.Equal(choca, VentanaJuego.comprobarColisiones(nave, roca));
                    // Both argument orders are asserted, so the result must not depend on which
                    // sprite comes first.
                    Assert.Equal(choca, VentanaJuego.comprobarColisiones(roca, nave));
                }
                yield break;
            }
        }

        [Fact]
        public void CadaNivelDisparaSusDisparosHastaSuMaximoYGastaRafagas()
        {
            Assert.False(Partida.Jugar(Guion()));
            IEnumerable<int> Guion()
            {
                Partida.Juego.ReiniciarVentanaJuego();
                VentanaJuego juego = Partida.Ventana;
                HUD hud = Partida.Hud;
                var niveles = new[]
                {
                    (nivel: Disparo.DISPARO_SIMPLE, maximo: 4, rafaga: new[] { typeof(DisparoCentral) }),
                    (nivel: Disparo.DISPARO_DOBLE, maximo: 8, rafaga: new[] { typeof(DisparoIzquierda), typeof(DisparoDerecha) }),
                    (nivel: Disparo.DISPARO_TRIPLE, maximo: 12, rafaga: new[] { typeof(DisparoLateralIzquierda), typeof(DisparoCentral), typeof(DisparoLateralDerecha) }),
                    (nivel: Disparo.DISPARO_ULTIMATE, maximo: 20, rafaga: new[] { typeof(DisparoLateralIzquierda), typeof(DisparoIzquierda), typeof(DisparoCentral), typeof(DisparoDerecha), typeof(DisparoLateralDerecha) }),
                };
                foreach (var n in niveles)
                {
                    // The list and the volleys are reset for each level so that nothing carries
                    // over from the previous one.
                    juego.GetListaDisparos().Clear();
                    hud.SetTipoDisparo(n.nivel);
                    hud.ReiniciarDisparos();
                    // Ten taps reach every cap: 4 single shots, 8 as 4 volleys of 2, 12 as 4 of 3,
                    // 20 as 4 of 5; taps past the cap must add nothing.
                    for (int i = 0; i < 10; i++) juego.GenerarDisparo();

                    Assert.Equal(n.maximo, juego.GetListaDisparos().Count);
                    Assert.Equal(n.rafaga, juego.GetListaDisparos().Take(n.rafaga.Length).Select(d => d.GetType()));
                    // Only levels above 1 spend a volley a tap; the basic shot is unlimited.
                    int gastadas = n.nivel == Disparo.DISPARO_SIMPLE ? 0 : n.maximo / n.rafaga.Length;
                    // For DISPARO_DOBLE, 8 / 2 = 4 volleys are spent, so 26 of 30 remain; for
                    // DISPARO_SIMPLE the count stays at 30.
                    Assert.Equal(30 - gastadas, Partida.Campo<int>(hud, "disparosRestantes"));
                }
                yield break;
            }
        }

        [Fact]
        public void ElMarcianoPersigueLaNaveYEsquivaLosDisparosCercanos()
        {
            Assert.False(Partida.Jugar(Guion()));
            IEnumerable<int> Guion()
            {
                Partida.Juego.ReiniciarVentanaJuego();
                VentanaJuego juego = Partida.Ventana;
                // The ship is at x 240, right of both aliens; the shot is right of and below the second.
                Marciano persigue = Partida.Colocar(new Marciano(juego), 100, 300, "listaMarcianos");
                Marciano esquiva = Partida.Colocar(new Marciano(juego), 200, 200, "listaMarcianos");
                Partida.Colocar(new DisparoCentral(juego), 210, 290, "listaDisparos");
                // After one update the chaser at x 100 must move 1 to 20 px toward the ship at
                // 240. The dodger at x 200 must move 1 to 30 px left, away from the shot at 210,
                // though the ship lies to its right.
                yield return 1;
                Assert.InRange(persigue.GetPosicion().X, 101, 120);
                Assert.InRange(esquiva.GetPosicion().X, 170, 199);
            }
        }

        [Fact]
        public void HUD_LaVidaNoPasaDe100ElJuegoAcabaEn0YLasRafagasVuelvenAlNivel1()
        {
            // No game runs here: the HUD stands on a window with a null game, and only its
            // counters are used.
            HUD hud = new HUD(new VentanaJuego(null));
            hud.Initialize();

            hud.ChoqueAsteroide();
            hud.ChoqueAsteroide();
            hud.KitVida();
            // With the 15 an asteroid takes and the 35 a kit gives in the played tests, 100 - 30 +
            // 35 = 105, so 100 shows the cap.
            Assert.Equal(100, Partida.Campo<int>(hud, "vida"));

            for (int i = 0; i < 6; i++) hud.ChoqueAsteroide();
            // Six more hits of 15 leave 10 and the game goes on; the alien's 10 then brings life
            // to exactly 0.
            Assert.False(hud.EsFinJuego());
            hud.ChoqueMarciano();
            Assert.Equal(0, Partida.Campo<int>(hud, "vida"));
            Assert.True(hud.EsFinJuego());

            hud.SetTipoDisparo(Disparo.DISPARO_ULTIMATE);
            hud.ReiniciarDisparos();
            // After 29 of the 30 volleys the level holds; the 30th spends the last and drops back
            // to DISPARO_SIMPLE.
            for (int i = 0; i < 29; i++) hud.ReducirCantidadDisparos();
            Assert.Equal(Disparo.DISPARO_ULTIMATE, hud.GetTipoDisparo());
            hud.ReducirCantidadDisparos();
            Assert.Equal(Disparo.DISPARO_SIMPLE, hud.GetTipoDisparo());
        }
    }
}
