using System.Threading;

namespace RealLifeMod.Tests
{
  static class Program
  {
    static int Main(string[] args)
    {
      int result = Xunit.Runner.InProc.SystemConsole.ConsoleRunner.Run(args).GetAwaiter().GetResult();
      // After the run the runner starts a watchdog on a pool thread; Mono aborts when the process
      // exits while that thread is still creating its timer, so give it a moment first.
      Thread.Sleep(200);
      return result;
    }
  }
}
