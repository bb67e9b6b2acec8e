using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace SpaceShips.Tests
{
    // The built game, started in a temp folder with the given GameConstants1.xml (none for null) and played over its standard input and output;
    // on a terminal of its own (through script), where Console.ReadKey reads a key, when terminal is set.
    sealed class Game : IDisposable
    {
        public const string Prompt = "Введите букву корабля: ";
        readonly string folder = Directory.CreateTempSubdirectory("spaceships").FullName;
        readonly StringBuilder output = new StringBuilder();
        readonly Process process;
        readonly Task reader;
        int prompts;

        public Game(string settings, bool terminal = false)
        {
            if (settings != null)
                File.WriteAllText(Path.Combine(folder, "GameConstants1.xml"), "<GameConstants>" + settings + "</GameConstants>");
            string game = Path.Combine(AppContext.BaseDirectory, "SpaceShips.dll");
            // Kill(true) in Dispose takes down the dotnet child that script starts; -q, -e and -c
            // make script quiet, pass on the game's exit code and run the command, and /dev/null
            // throws away its typescript.
            process = Process.Start(new ProcessStartInfo(terminal ? "script" : "dotnet", terminal ? new[] { "-qec", "dotnet '" + game + "'", "/dev/null" } : new[] { game })
            {
                WorkingDirectory = folder,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardInputEncoding = new UTF8Encoding(false),
                StandardOutputEncoding = Encoding.UTF8,
            });
            // Draining stdout all the time keeps the game from blocking on a full pipe; the loop
            // ends when Read returns 0 at end of stream.
            reader = Task.Run(() =>
            {
                var buffer = new char[256];
                for (int n; (n = process.StandardOutput.Read(buffer, 0, buffer.Length)) > 0;)
                    lock (output) output.Append(buffer, 0, n);
            });
        }

        // Waits until the output holds text the given number of times, or the game has ended; returns the output so far.
        public string WaitFor(string text, int times = 1)
        {
            var deadline = DateTime.Now.AddSeconds(30);
            while (true)
            {
                // Read before the snapshot: once the reader is done, everything it read is already
                // in the snapshot.
                bool ended = reader.IsCompleted;
                string screen;
                lock (output) screen = output.ToString();
                if (Regex.Matches(screen, Regex.Escape(text)).Count >= times || ended)
                    return screen;
                // After 30 seconds the test fails, with the whole output in the message.
                Assert.True(DateTime.Now < deadline, "no \"" + text + "\" x" + times + " in:\n" + screen);
                Thread.Sleep(50);
            }
        }

        // Waits for the next "Введите букву корабля: " and returns the output up to it.
        public string NextPrompt() => WaitFor(Prompt, ++prompts);

        public void Type(string line) => process.StandardInput.WriteLine(line);

        /// <summary>
        /// False if the game is still running after 10 seconds.
        /// </summary>
        public bool Ended() => process.WaitForExit(10000);

        // Answers the next moves with a line that names no ship.
        public void PassMoves(int count)
        {
            for (int move = 0; move < count; move++)
            {
                NextPrompt();
                Type("x");
            }
        }

        public void Dispose()
        {
            process.Kill(true);
            // The folder is the game's working directory, so it is deleted only after the process
            // is gone.
            process.WaitForExit();
            Directory.Delete(folder, true);
        }
    }
}
