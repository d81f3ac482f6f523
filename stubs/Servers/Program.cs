// Starts the stand-in servers on 127.0.0.1 and runs until Ctrl+C, or until a terminal's standard input closes (a background run's stdin is /dev/null, so it is not watched then).
using System;
using System.Threading;

public static class Program
{
	public static void Main(string[] args)
	{
		ServerStandIn.StartAll();
		ManualResetEvent stop = new ManualResetEvent(false);
		Console.CancelKeyPress += (sender, e) =>
		{
			e.Cancel = true;
			stop.Set();
		};
		if (!Console.IsInputRedirected)
		{
			Thread stdinThread = new Thread(() =>
			{
				while (Console.In.ReadLine() != null)
				{
				}
				stop.Set();
			});
			stdinThread.IsBackground = true;
			stdinThread.Start();
		}
		stop.WaitOne();
		ServerStandIn.StopAll();
	}
}
