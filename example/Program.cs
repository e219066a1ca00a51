/*
 * Demonstrates OnWaveOutRequestDataArgs: copies bytes 2 to 5 of an eight-byte array into a
 * four-byte request, prints them as 30 40 50 60 through getBufferData, then shows a range ending
 * at 10 being refused with ArgumentException.
 */
namespace BelnoTra.WaveExNet.Example
{
	using System;

	internal static class Program
	{
		private static unsafe void Main()
		{
			byte[] data = { 10, 20, 30, 40, 50, 60, 70, 80 };
			OnWaveOutRequestDataArgs args = new OnWaveOutRequestDataArgs(4);
			args.WriteData(data, 2, 4);
			byte* buffer;
			int count = args.getBufferData(&buffer);
			Console.Write("BufferSize {0}, count {1}, bytes:", args.BufferSize, count);
			for (int i = 0; i < count; i++)
			{
				Console.Write(" {0}", buffer[i]);
			}
			Console.WriteLine();
			try
			{
				args.WriteData(data, 6, 4);
			}
			catch (ArgumentException e)
			{
				Console.WriteLine("WriteData(data, 6, 4) on {0} bytes: {1}: {2}", data.Length, e.GetType().FullName, e.Message);
			}
		}
	}
}
