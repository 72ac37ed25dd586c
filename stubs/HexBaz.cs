// Stand-in for the HexBaz Android toast. There is no screen here: the toast prints its text.
using System;

public class HexBaz
{
    public static void MakeToast(string text, int duration)
    {
        Console.WriteLine("toast: " + text);
    }
}
