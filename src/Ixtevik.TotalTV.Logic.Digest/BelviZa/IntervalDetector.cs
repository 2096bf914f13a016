/*
 * Gathers digest detector inputs, with the two genre levels folded into one code, plus a plug-in
 * message holding an output file name and a managed copy of a native begin/end play range.
 */
using System.Xml.XPath;
using Ixtevik.TotalTV.Logic.Digest;
using Ixtevik.TotalTV.Logic.Digest.BelviZa;

namespace Ixtevik.TotalTV.Logic.Digest.BelviZa
{
	public class DigestDetectorInput
	{
		internal string videoFilePath_;

		internal string audioFilePath_;

		internal int genre_;

		internal uint playTime_;

		public DigestDetectorInput(string videoFilePath, string audioFilePath, byte genreLevel1, byte genreLevel2, uint playTime)
		{
			videoFilePath_ = videoFilePath;
			audioFilePath_ = audioFilePath;
			// Level 1 goes in the high nibble and level 2 in the low one, so levels 3 and 4 give
			// 52; a level 2 above 15 is clamped to 15 (3 and 20 give 63), and a level 1 above 15
			// gives 255.
			genre_ = ((genreLevel1 <= 15) ? ((genreLevel2 > 15) ? (genreLevel1 * 16 + 15) : (genreLevel1 * 16 + genreLevel2)) : 255);
			playTime_ = playTime;
		}

		private static int Convert2DetectorGenre(byte genreLevel1, byte genreLevel2)
		{
			int result;
			if (genreLevel1 > 15)
			{
				result = 255;
			}
			else if (genreLevel2 > 15)
			{
				result = genreLevel1 * 16 + 15;
			}
			else
			{
				result = genreLevel1 * 16 + genreLevel2;
			}
			return result;
		}
	}

	public partial class SetOutputFileMessage : PlugInMessageBase
	{
		private string outputFileName_;

		public SetOutputFileMessage(string outputFileName)
		{
			outputFileName_ = outputFileName;
		}
	}

	public class DigestRange
	{
		public uint begin_;

		public uint end_;

		internal unsafe DigestRange(DigestPlayRange* rangeNative)
		{
			begin_ = rangeNative->begin;
			end_ = rangeNative->end;
		}
	}

	public class IntervalDetector
	{
		public IntervalDetector()
		{
		}
	}
}
