/*
 * A three-lane console dodging game whose board is an array of text rows: each tick puts a new
 * obstacle row at the top, shifts rows down and keeps the player in the last row. Each loop pass
 * reads at most one arrow key, checks for a collision, scores, redraws, then sleeps a little less
 * than the pass before. The board and score are static, so nowaPlansza must run before ustawGracza
 * or pokazPlansze.
 */
using System;
using System.Threading;
using System.Linq;

namespace BrickGame
{
    class Program
    {
        /// <summary>
        /// The score persists across rounds as a static field, which is why Main resets it after
        /// each game.
        /// </summary>
        static int punkty = 0;
        static string[] plansza;
        private const string GRACZ = "^";
        private const string PRZESZKODA = "#";

        static void Main(string[] args)
        {
            bool czyJeszczeRaz = false;

            do
            {
                int pozycja = 1;
                Random gen = new Random();
                bool czyPrzegranaGra = false;
                int ms = 0;

                nowaPlansza(10);
                ustawGracza(pozycja);
                pokazPlansze();

                while (!czyPrzegranaGra)
                {
                    if (Console.KeyAvailable)
                    {
                        ConsoleKeyInfo key = Console.ReadKey(true);
                        if (key.Key == ConsoleKey.RightArrow)
                        {
                            // Lanes are limited to 0..2, matching the range of gen.Next(3).
                            if (pozycja < 2)
                            {
                                pozycja++;
                            }
                        }
                        if (key.Key == ConsoleKey.LeftArrow)
                        {
                            if (pozycja > 0)
                            {
                                pozycja--;
                            }
                        }
                    }

                    int pozycjaPrzeszkody = gen.Next(3);
                    string nowaPrzeszkoda = ustawPrzeszkode(pozycjaPrzeszkody);
                    // The second-to-last row is checked before the shift discards it; IndexOf
                    // returns -1 for the initial empty rows, so early ticks always score.
                    int pozycjaPrzeszkodyWWierszu = plansza[plansza.Length - 2].IndexOf(PRZESZKODA);
                    if (pozycja == pozycjaPrzeszkodyWWierszu)
                    {
                        czyPrzegranaGra = true;
                    }
                    else
                    {
                        punkty++;
                    }

      
                    // Stopping at Length-2 leaves the player row untouched.
                    for(int i = plansza.Length-2; i > 0; i--)
                    {
                        plansza[i] = plansza[i - 1];
                    }
                    plansza[0] = nowaPrzeszkoda;
                    ustawGracza(pozycja);
                    pokazPlansze();
                    ms++;
                    // The delay drops 1 ms per tick, e.g. 599 ms after the first, and Max clamps
                    // it at 0 after 600 ticks.
                    Thread.Sleep(Math.Max(0, 600-ms));
                }

                Console.Clear();
                Console.WriteLine("GAME OVER");
                Console.WriteLine($"Zdobyłeś {punkty} punktów");
                Thread.Sleep(1000);
                Console.WriteLine("Czy chcesz zagrać jeszcze raz?");
                string decyzja = Console.ReadLine();
                
                punkty = 0;
                // Only the exact answers "tak" or "t" start another round.
                czyJeszczeRaz = (decyzja=="tak"||decyzja=="t");
            } while (czyJeszczeRaz);
            Console.ReadKey();
        }

        static void pokazPlansze()
        {
            Console.Clear();
            foreach(string linia in plansza)
            {
                Console.WriteLine(linia);
            }
            Console.WriteLine($"Punkty: {punkty}");
        }
        static void ustawGracza(int pozycja)
        {
            string linia = "   ";
            // Inserting into three spaces yields a four-character row, e.g. position 1 gives " ^
            // ".
            linia = linia.Insert(pozycja, GRACZ);
            plansza[plansza.Length - 1] = linia;
        }

        static string ustawPrzeszkode(int pozycja)
        {
            string linia = "   ";
            linia = linia.Insert(pozycja, PRZESZKODA);
            return linia;
        }

        static void nowaPlansza(int rozmiarPlanszy)
        {
            plansza = new string[rozmiarPlanszy];
            for(int i = 0; i < plansza.Length; i++)
            {
                plansza[i] = "";
            }
        }
    }
}
