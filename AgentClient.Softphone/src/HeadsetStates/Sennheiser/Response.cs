/*
 * Carries a request outcome. The value constructor always marks it valid, Valid() is valid with an
 * empty Value, and Invalid() has an empty Value with IsValid false. Callers test IsValid instead
 * of inspecting the string.
 */
namespace AgentClient.Softphone.HeadsetStates.Sennheiser
{
  /// <summary>
  /// A Helper class to avoid checking the returned string
  /// </summary>
  internal class Response
  {
      public string Value { get; private set; }
      private bool isValid;
      public bool IsValid { get { return isValid; } }

      public Response(string value) {
          isValid = true;
          Value = value;
      }

      public static Response Invalid() {
          return new Response("") {
              isValid = false
          };
      }

      public static Response Valid() {
          return new Response("");
      }
  }
}
