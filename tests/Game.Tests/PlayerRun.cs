using System;
using System.IO;
using System.Linq;

namespace Game.Tests
{
    /// <summary>
    /// Runs the console host in-process on typed input, as a player runs it, and returns the transcript.
    /// </summary>
    public static class PlayerRun
    {
        public static string Play(string dataPath, string input, params string[] options)
        {
            var output = new StringWriter();
            TextWriter oldOut = Console.Out;
            TextReader oldIn = Console.In;
            Console.SetOut(output);
            Console.SetIn(new StringReader(input));
            EngineTest.ClearProcessStatics();
            try
            {
                Player.Program.Main(options.Concat(new[] { "--data", dataPath }).ToArray());
            }
            finally
            {
                Console.SetOut(oldOut);
                Console.SetIn(oldIn);
            }
            return output.ToString();
        }
    }
}
