/*
 * Shows a parameter dialog for the command named in args[0] and prints the entered values or a
 * cancel notice.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DSconMaker;

// A caller's part: Example "pos(x,y,y,z)" xyyz
static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        // Each character of args[1] becomes one token.
        using (var form = new CommandParamForm(args[0], args[1].ToList()))
        {
            if (form.ShowDialog() == DialogResult.OK)
                Console.WriteLine(string.Join(" ", form.Values));
            else
                Console.WriteLine("cancelled");
        }
    }
}
