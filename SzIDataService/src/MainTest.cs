/*
 * Console entry point: calls Lang.PS once, then waits for a key.
 */
using System;

namespace SzIDataService
{
    static class MainTest
    {
        static void Main()
        {
            SzUtil.Lang.PS("dd");
            Console.ReadKey();
        }
    }
}
