/*
 * Immutable wrap-up timing settings, in seconds: the base processing time, the length of one
 * extension, how many extensions are allowed, and whether extending is allowed before wrap-up
 * starts. WrapUpTime reads these to compute remaining time and to gate extensions. The two helper
 * methods give the longest possible wrap-up as seconds text or as milliseconds.
 */
namespace AgentClient.Core.Common
{
  public class WrapUpTimeConfiguration
	{
	  private readonly int processingTime;
	  private readonly int extensionTime;
	  private readonly int maximalExtensionCount;
	  private readonly bool ableToExtendBeforeWrapUp;

		/// <summary>
		/// All-zero settings, which leave WrapUpTime with no countdown and no extensions allowed.
		/// </summary>
		internal WrapUpTimeConfiguration()
		{
			processingTime = 0;
			extensionTime = 0;
			maximalExtensionCount = 0;
			ableToExtendBeforeWrapUp = false;
		}

	    internal WrapUpTimeConfiguration(int processingTime, int extensionTime, int maximalExtensionCount, bool ableToExtendBeforeWrapUp = false)
		{
			this.processingTime = processingTime;
			this.extensionTime = extensionTime;
			this.maximalExtensionCount = maximalExtensionCount;
			this.ableToExtendBeforeWrapUp = ableToExtendBeforeWrapUp;
		}

		public int ProcessingTime
		{
			get { return processingTime; }
		}

		public int ExtensionTime
		{
			get { return extensionTime; }
		}

		public int MaximalExtensionCount
		{
			get { return maximalExtensionCount; }
		}

		internal bool AbleToExtendBeforeWrapUp
		{
			get { return ableToExtendBeforeWrapUp; }
		}

		internal string GetMaxTimespan()
		{
			// Longest possible wrap-up as a decimal string of seconds. For example, 60 + 2 × 30
			// gives "120".
			return (processingTime + (maximalExtensionCount * extensionTime)).ToString("D");
		}

        internal int GetMaxTimespanInMiliseconds()
		{
			// The same maximum converted to milliseconds. For example, 120 s gives 120000.
			var result = processingTime + (maximalExtensionCount * extensionTime);
			return result * 1000;
		}

		public override string ToString()
		{
			return string.Format("ProcessingTime={0}, ExtensionTime={1}, MaximalExtensionCount={2}, AbleToExtendDuringCall={3}", 
				processingTime, extensionTime, maximalExtensionCount, ableToExtendBeforeWrapUp);
		}	
	}
}
