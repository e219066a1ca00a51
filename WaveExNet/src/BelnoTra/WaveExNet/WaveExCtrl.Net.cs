/*
 * Declares channel choices, where zero selects both channels, one left only, and two right only.
 */
using System.Security.Permissions;

namespace BelnoTra.WaveExNet
{
	public enum _CHANNEL_OPTION 
	{
		BOTH_CHANNELS = 0x00000000,
		LEFT_ONLY = 0x00000001,
		RIGHT_ONLY = 0x00000002
	} ;


}
