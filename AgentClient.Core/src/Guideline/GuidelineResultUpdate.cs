/*
 * Sends a guideline result for one call as a command and also encodes or decodes such results.
 * CommandParameter joins node, call id and the encoded result with delimiter S[1].
 * GetJoinedResultData nests element results and their values using delimiters S[base] through
 * S[base+4]. GetGuidelineResult reads that layout back through DataItems.
 */
using System;
using System.Text;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;

namespace AgentClient.Core.Guideline
{
  public class GuidelineResultUpdate : Command
  {
    private readonly int node;
    private readonly int callId;
    private readonly GuidelineResult result;


    public GuidelineResultUpdate(GetId agentId, int node, int callId, GuidelineResult result, AsyncCallback asyncCallback)
      : base(PowerMessageId.GuidelineResultUpdate, agentId, asyncCallback)
    {
      this.node = node;
      this.callId = callId;
      this.result = result;
    }

    public int CallId { get { return callId; } }
    public int Node { get { return node; } }

    protected override string CommandParameter
    {
      get
      {
        return node
          .ToString("d") + PowerMessage.S[1]

          + callId
               .ToString("d") + PowerMessage.S[1]

               + GetJoinedResultData(result, 2);
      }
    }


    public static string GetJoinedResultData(GuidelineResult result, int delimiterBase)
    {
      if ( result == null)
        return string.Empty;

      StringBuilder buffer =
        new StringBuilder(result.GuideLineId.ToString("d") + PowerMessage.S[delimiterBase]);

      // S[base+4] separates the fields inside a single value: text, option id and option value.
      int optionsStartDelimiterIndex = delimiterBase + 4;

      // ElementResults
      for (int i = 0; i < result.ElementResults.Count; i++)
      {
        if (i > 0)
          buffer.Append(PowerMessage.S[delimiterBase + 1]);

        ElementResult elementResult = result.ElementResults[i];

        // Example with base 2: guideline 7 with element 11 holding text a, option 3 and value x
        // encodes as 7 S[2] 11 S[4] a S[6] 3 S[6] x. A further element would be preceded by S[3]
        // and a further value by S[5].
        buffer.Append(elementResult.ElementId.ToString("d") + PowerMessage.S[delimiterBase + 2]);

        // ResultValues
        for (int j = 0; j < elementResult.ResultValues.Count; j++)
        {
          if (j > 0)
            buffer.Append(PowerMessage.S[delimiterBase + 3]);

          ElementResultValue elementResultValue = elementResult.ResultValues[j];

          // The text is always followed by S[base+4], even when no option part comes after it.
          buffer.Append(OutgoingMessage.Convert(elementResultValue.Text) + PowerMessage.S[optionsStartDelimiterIndex]);

          if (elementResultValue.ContainsOptionValue)
            buffer.Append(elementResultValue.OptionId.ToString("d") + PowerMessage.S[optionsStartDelimiterIndex] +
                          OutgoingMessage.Convert(elementResultValue.Value));
        }
      }
      return buffer.ToString();
    }

    public static GuidelineResult GetGuidelineResult(string joinedResultData, int delimiterBase)
    {
      DataItems dataItems = new DataItems(joinedResultData, delimiterBase-1, false);
      return GetGuidelineResult(dataItems);
    }

    public static GuidelineResult GetGuidelineResult(DataItems dataItems)
    {
      int guidlineId = dataItems[0].GetInt();
      GuidelineResult gr = new GuidelineResult(guidlineId);
      foreach (DataItems elementResultItems in dataItems[1])
      {
        // An element entry with Ubound below 1, meaning it has no values part after the id, is
        // skipped.
        if (elementResultItems.Ubound < 1)
          continue;

        int id = elementResultItems[0].GetInt();
        ElementResult elementResult = new ElementResult(id);

        foreach (DataItems valueItems in elementResultItems[1])
        {
          // Because the encoder always ends the text with a delimiter, a text-only value still has
          // Ubound 1 and is kept.
          if (valueItems.Ubound < 1)
            continue;

          string text = valueItems[0].GetString();

          // An option id of -1 with an empty value marks a value that came without an option part.
          int optionId = -1;
          string value = string.Empty;

          if (valueItems.Ubound >= 2)
          {
            optionId = valueItems[1].GetInt();
            value = valueItems[2].GetString();
          }

          elementResult.Add(new ElementResultValue(optionId, text, value));
        }
        gr.Add(elementResult);
      }
      return gr;
    }
  }
}
