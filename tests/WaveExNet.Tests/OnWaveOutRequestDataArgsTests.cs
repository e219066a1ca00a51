/*
 * Checks OnWaveOutRequestDataArgs: WriteData copies a slice that getBufferData then returns with
 * its length, plus the zero-count and null-pointer cases and rejection of ranges past the array.
 */
namespace BelnoTra.WaveExNet.Tests
{
	using System;
	using Xunit;

	public class OnWaveOutRequestDataArgsTests
	{
		/// <summary>
		/// Each byte equals its index plus one, so offset 10 reads 11.
		/// </summary>
		private static readonly byte[] Data = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 };

		[Fact]
		public unsafe void WriteDataHandsTheSliceToGetBufferData()
		{
			OnWaveOutRequestDataArgs args = new OnWaveOutRequestDataArgs(512);
			args.WriteData(Data, 10, 4);
			byte* buffer;
			Assert.Equal(4, args.getBufferData(&buffer));
			Assert.Equal(new byte[] { 11, 12, 13, 14 }, new[] { buffer[0], buffer[1], buffer[2], buffer[3] });
			Assert.Equal(512, args.BufferSize);
		}

		[Fact]
		public unsafe void ZeroCountGivesAnEmptyBlock()
		{
			OnWaveOutRequestDataArgs args = new OnWaveOutRequestDataArgs(512);
			// Offset 16 equals the array length; with count 0 this is still accepted.
			args.WriteData(Data, 16, 0);
			byte* buffer;
			Assert.Equal(0, args.getBufferData(&buffer));
		}

		[Fact]
		public unsafe void NullPointerGetsOnlyTheCount()
		{
			OnWaveOutRequestDataArgs args = new OnWaveOutRequestDataArgs(512);
			args.WriteData(Data, 0, 3);
			Assert.Equal(3, args.getBufferData(null));
		}

		[Fact]
		public unsafe void RangePastTheArrayIsRefusedAndKeepsTheBlock()
		{
			OnWaveOutRequestDataArgs args = new OnWaveOutRequestDataArgs(512);
			args.WriteData(Data, 0, 2);
			// 15 + 2 = 17 exceeds the 16 bytes; buffer[1] still being 2 afterwards shows the
			// earlier block survives.
			Assert.Throws<ArgumentException>(() => args.WriteData(Data, 15, 2));
			byte* buffer;
			Assert.Equal(2, args.getBufferData(&buffer));
			Assert.Equal(2, buffer[1]);
		}
	}
}
