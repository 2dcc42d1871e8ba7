/*
 * Plays each of the game's jobs as a player would, through Partida. Taps and keys reach the game's
 * window through xdotool, and the scripts wait a few updates for the game to react. The asserts
 * then read the current window, the ship, the sprite lists and the HUD. Tap points come from the
 * menu buttons' drawn boxes and from the ship's place at (240, 758). Where a test checks a
 * drawing, it compares pixel arrays rendered on a 480x800 surface.
 */
using System;
using System.Collections.Generic;
using LiquiDAsteroids.Sprites.Disparos;
using LiquiDAsteroids.Ventanas.Juego;
using LiquiDAsteroids.Ventanas.Menu;
using Microsoft.Xna.Framework;
using Xunit;

namespace LiquiDAsteroids.Tests
{
    /// <summary>
    /// One test for each job of the game, played in the game's own window.
    /// </summary>
    public class Trabajos
    {
        [Fact]
        public void Arranque_AbreUnaVentanaVerticalEnElMenu()
        {
            // False means the script reached its end with the game still running; only the Salir
            // test expects true.
            Assert.False(Partida.Jugar(Guion()));
            IEnumerable<int> Guion()
            {
                Assert.Equal(new Point(480, 800), Partida.Juego.Window.ClientBounds.Size);
                Assert.IsType<VentanaMenu>(LiquiDAsteroids.ventanaActual);
                Color[] menu = Partida.Pintar(() => LiquiDAsteroids.ventanaActual.Draw(new GameTime()));
                // Caja bounds the pixels that match the texture's first pixel. Jugar's 200x60 box
                // at (140, 310) has its centre at (240, 340), the point the other tests tap.
                Assert.Equal(new Rectangle(140, 310, 200, 60), Partida.Caja(menu, "Menu/botonJugar"));
                // Salir's box sits 120 px below Jugar's, with its centre at (240, 460).
                Assert.Equal(new Rectangle(140, 430, 200, 60), Partida.Caja(menu, "Menu/botonSalir"));
                yield break;
            }
        }

        [Fact]
        public void Jugar_UnToqueEnJugarEmpiezaUnaPartida()
        {
            Assert.False(Partida.Jugar(Guion()));
            IEnumerable<int> Guion()
            {
                // Three updates give the tap time to become a gesture and the window time to
                // change.
                Partida.Tocar(240, 340);
                yield return 3;
                VentanaJuego juego = Assert.IsType<VentanaJuego>(LiquiDAsteroids.ventanaActual);
                Assert.Equal(new Vector2(240, 758), juego.GetNave().GetPosicion());
                // Rendered HUD and text must match pixel for pixel; the text is drawn in the HUD's
                // font at the origin.
                Assert.Equal(Partida.PintarTexto("Vida: 100hp - Puntuacion: 0 "), Partida.PintarHUD());
            }
        }

        [Fact]
        public void Salir_UnToqueEnSalirOAtrasEnElMenuCierranElPrograma()
        {
            // True means the game closed itself within the 30 updates: once by a tap on Salir's
            // centre, once by Escape, which EntradaTelefono turns into the Back key.
            Assert.True(Partida.Jugar(Guion(() => Partida.Tocar(240, 460))));
            Assert.True(Partida.Jugar(Guion(() => Partida.Xdotool("key Escape"))));
            IEnumerable<int> Guion(Action entrada)
            {
                entrada();
                yield return 30;
            }
        }

        [Fact]
        public void ToqueFueraDeLosBotones_NoHaceNada()
        {
            Assert.False(Partida.Jugar(Guion()));
            IEnumerable<int> Guion()
            {
                // (240, 400) lies in the gap between Jugar, which ends at y 369, and Salir, which
                // starts at y 430.
                Partida.Tocar(240, 400);
                yield return 3;
                // (345, 340) is at Jugar's height, 6 px right of its last column at x 339.
                Partida.Tocar(345, 340);
                yield return 3;
                Assert.IsType<VentanaMenu>(LiquiDAsteroids.ventanaActual);
            }
        }

        [Fact]
        public void Inclinar_MueveLaNaveSinSacarlaDeLaPantalla()
        {
            Assert.False(Partida.Jugar(Guion()));
            IEnumerable<int> Guion()
            {
                Partida.Juego.ReiniciarVentanaJuego();
                Nave nave = Partida.Ventana.GetNave();
                foreach (string tecla in new[] { "Right", "Left" })
                {
                    Partida.Xdotool("keydown " + tecla);
                    for (int i = 0; i < 100; i++)
                    {
                        float antes = nave.GetPosicion().X;
                        yield return 1;
                        // Half a g of tilt moves the ship 5 px an update.
                        Assert.Contains(Math.Abs(nave.GetPosicion().X - antes), new[] { 0f, 5f });
                        // The ship is 64 px wide, 208-271 when centred at 240, so centres from 32
                        // to 448 keep it whole on the 480 px screen.
                        Assert.InRange(nave.GetPosicion().X, 32, 448);
                    }
                    Partida.Xdotool("keyup " + tecla);
                    // 100 updates at up to 5 px give 500 px, more than the 416 px between the
                    // edges, so the ship must end within 8 px of the edge it was pushed to.
                    Assert.InRange(nave.GetPosicion().X, tecla == "Right" ? 440 : 32, tecla == "Right" ? 448 : 40);
                }
            }
        }

        [Fact]
        public void Disparar_UnDobleToqueDispara()
        {
            Assert.False(Partida.Jugar(Guion()));
            IEnumerable<int> Guion()
            {
                Partida.Juego.ReiniciarVentanaJuego();
                yield return 2;
                // Two clicks 60 ms apart make a double tap; a level-1 volley is a single
                // DisparoCentral, so exactly one shot must appear.
                Partida.Tocar(240, 600, 2);
                yield return 3;
                Assert.IsType<DisparoCentral>(Assert.Single(Partida.Ventana.GetListaDisparos()));
            }
        }

        [Fact]
        public void Asteroide_PuntuaAlDarleYQuitaVidaUnaVezAlChocar()
        {
            Assert.False(Partida.Jugar(Guion()));
            IEnumerable<int> Guion()
            {
                Partida.Juego.ReiniciarVentanaJuego();
                VentanaJuego juego = Partida.Ventana;
                HUD hud = Partida.Hud;
                Asteroide roca = Partida.Colocar(new Asteroide(juego), 240, 400, "listaAsteroides");
                // With the shot 40 px below the rock, one update must add 150 points and take both
                // out of the lists.
                DisparoCentral disparo = Partida.Colocar(new DisparoCentral(juego), 240, 440, "listaDisparos");
                yield return 1;
                Assert.Equal(150, Partida.Campo<int>(hud, "puntuacion"));
                Assert.False(Partida.EnJuego(roca));
                Assert.False(Partida.EnJuego(disparo));
                // This rock overlaps the ship at (240, 758); over three updates it must cost 15
                // life once, so 100 becomes 85 and no less.
                Partida.Colocar(new Asteroide(juego), 240, 740, "listaAsteroides");
                yield return 3;
                Assert.Equal(85, Partida.Campo<int>(hud, "vida"));
            }
        }

        [Fact]
        public void Marciano_PuntuaAlDarleYQuitaVidaUnaVezAlChocar()
        {
            Assert.False(Partida.Jugar(Guion()));
            IEnumerable<int> Guion()
            {
                Partida.Juego.ReiniciarVentanaJuego();
                VentanaJuego juego = Partida.Ventana;
                HUD hud = Partida.Hud;
                Marciano marciano = Partida.Colocar(new Marciano(juego), 240, 400, "listaMarcianos");
                // Here the shot sits 20 px above the alien, and the hit is worth 100.
                DisparoCentral disparo = Partida.Colocar(new DisparoCentral(juego), 240, 380, "listaDisparos");
                yield return 1;
                Assert.Equal(100, Partida.Campo<int>(hud, "puntuacion"));
                Assert.False(Partida.EnJuego(marciano));
                Assert.False(Partida.EnJuego(disparo));
                Partida.Colocar(new Marciano(juego), 240, 740, "listaMarcianos");
                yield return 3;
                Assert.Equal(90, Partida.Campo<int>(hud, "vida"));
            }
        }

        [Fact]
        public void KitVida_AlCogerloDa35DeVida()
        {
            Assert.False(Partida.Jugar(Guion()));
            IEnumerable<int> Guion()
            {
                Partida.Juego.ReiniciarVentanaJuego();
                HUD hud = Partida.Hud;
                // At 50, the kit's 35 stays under the cap of 100: 50 + 35 = 85.
                Partida.Poner(hud, "vida", 50);
                // Placed on the ship's own position, the kit must be picked up in the first
                // update.
                KitVida kit = Partida.Colocar(new KitVida(Partida.Ventana), 240, 758, "listaKitVida");
                yield return 1;
                Assert.Equal(85, Partida.Campo<int>(hud, "vida"));
                Assert.False(Partida.EnJuego(kit));
            }
        }

        [Fact]
        public void KitDisparo_AlCogerloDaSuNivelCon30Rafagas()
        {
            Assert.False(Partida.Jugar(Guion()));
            IEnumerable<int> Guion()
            {
                Partida.Juego.ReiniciarVentanaJuego();
                HUD hud = Partida.Hud;
                KitDisparo kit = Partida.Colocar(new KitDisparo3(Partida.Ventana), 240, 758, "listaKitDisparo");
                yield return 1;
                Assert.Equal(Disparo.DISPARO_TRIPLE, hud.GetTipoDisparo());
                Assert.Equal(30, Partida.Campo<int>(hud, "disparosRestantes"));
                Assert.False(Partida.EnJuego(kit));
            }
        }

        [Fact]
        public void HUD_MuestraLasRafagasTrasUnGuionFueraDelNivel1()
        {
            Assert.False(Partida.Jugar(Guion()));
            IEnumerable<int> Guion()
            {
                Partida.Juego.ReiniciarVentanaJuego();
                HUD hud = Partida.Hud;
                hud.SetTipoDisparo(Disparo.DISPARO_DOBLE);
                hud.ReiniciarDisparos();
                // 150 points and 90 life are expected; at level 2 the HUD must show the 30
                // remaining volleys after the score.
                hud.DisparoAsteroide();
                hud.ChoqueMarciano();
                yield return 1;
                Assert.Equal(Partida.PintarTexto("Vida: 90hp - Puntuacion: 150-30 "), Partida.PintarHUD());
            }
        }

        [Fact]
        public void FinDeJuego_SinVidaVuelveAlMenuYJugarEmpiezaDeNuevo()
        {
            Assert.False(Partida.Jugar(Guion()));
            IEnumerable<int> Guion()
            {
                Partida.Juego.ReiniciarVentanaJuego();
                VentanaJuego primera = Partida.Ventana;
                HUD hud = Partida.Hud;
                hud.DisparoMarciano();
                // Scoring first makes the new game's 0 prove a reset; life 15 is exactly what one
                // asteroid takes.
                Partida.Poner(hud, "vida", 15);
                Partida.Colocar(new Asteroide(primera), 240, 740, "listaAsteroides");
                yield return 2;
                Assert.IsType<VentanaMenu>(LiquiDAsteroids.ventanaActual);
                Partida.Tocar(240, 340);
                yield return 3;
                // Jugar must build a new game window with full life and zero score rather than
                // reuse the old one.
                Assert.NotSame(primera, Assert.IsType<VentanaJuego>(LiquiDAsteroids.ventanaActual));
                Assert.Equal(100, Partida.Campo<int>(Partida.Hud, "vida"));
                Assert.Equal(0, Partida.Campo<int>(Partida.Hud, "puntuacion"));
            }
        }

        [Fact]
        public void AtrasEnUnaPartida_VuelveAlMenuSinCerrarElPrograma()
        {
            Assert.False(Partida.Jugar(Guion()));
            IEnumerable<int> Guion()
            {
                Partida.Juego.ReiniciarVentanaJuego();
                yield return 2;
                Partida.Xdotool("key Escape");
                yield return 3;
                // The final 15 updates check that the same Back press does not also reach the menu
                // and close the program, which would make Jugar return true.
                Assert.IsType<VentanaMenu>(LiquiDAsteroids.ventanaActual);
                yield return 15;
            }
        }
    }
}
