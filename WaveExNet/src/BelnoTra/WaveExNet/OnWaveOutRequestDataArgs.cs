/*
 * Carries an audio output data request: the handler copies a byte range into a buffer from
 * Module1.NewArray with WriteData, and getBufferData then returns that buffer's pointer and byte
 * count. BufferSize only reports the size given at construction.
 */
namespace BelnoTra.WaveExNet
{
	using System;

	public class OnWaveOutRequestDataArgs
	{
		public unsafe OnWaveOutRequestDataArgs(int BufferSize)
		{
			this.m_BufferSize = BufferSize;
			this.m_pBuff = null;
			this.m_Count = 0;
		}

		public int BufferSize
		{
			get
			{
				return this.m_BufferSize;
			}
		}

		public unsafe void WriteData(byte[] BufferData, int Offset, int Count)
		{
			// The range must fit inside the array; for example, Offset 2 with Count 4 needs a
			// length of at least 6.
			if (BufferData.Length < Offset + Count)
			{
				throw new ArgumentException();
			}
			byte* buffer = (byte*) Module1.NewArray((uint) Count);
			// Each call replaces the stored pointer and count with the newest copy.
			this.m_pBuff = buffer;
			this.m_Count = Count;
			int sourceIndex = Offset;
			if (sourceIndex < Offset + Count)
			{
				int targetIndex = 0;
				do
				{
					buffer[targetIndex] = BufferData[sourceIndex];
					sourceIndex++;
					targetIndex++;
				}
				while (sourceIndex < Offset + Count);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public unsafe int getBufferData(byte** pBuff)
		{
			// With a null pointer argument only the byte count is returned.
			if (pBuff != null)
			{
				*pBuff = this.m_pBuff;
			}
			return this.m_Count;
		}

		public void __dtor()
		{
			GC.SuppressFinalize(this);
		}

		private unsafe byte* m_pBuff = null;
		private int m_BufferSize;
		private int m_Count;
	}
}
