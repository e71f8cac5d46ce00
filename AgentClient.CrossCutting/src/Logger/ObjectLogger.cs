namespace AgentClient.CrossCutting.Logger
{
    using System.Collections;
    using System.Linq;
    using System.Reflection;
    using System.Text;

    /// <summary>
    /// Writes an object's fields for the log. A field marked SurpressFieldLog is left out, one
    /// marked ExtendFieldLog shows its items (or its own fields) instead of its ToString, and only
    /// one marked UnlimitedLog is written beyond the usual length limit.
    /// </summary>
    public static class ObjectLogger
    {
        private const BindingFlags InstanceFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static void Log(object obj)
        {
            Logger.Debug(ObjectToString(obj));
        }

        public static string ObjectToString(object obj)
        {
            return ObjectToString(obj, true);
        }

        private static string ObjectToString(object obj, bool extend)
        {
            if (obj == null)
            {
                return obj.ToStringOrNull();
            }

            var sb = new StringBuilder(obj.GetType().Name).Append(" {");
            for (var type = obj.GetType(); type != null; type = type.BaseType)
            {
                foreach (var field in type.GetFields(InstanceFields | BindingFlags.DeclaredOnly))
                {
                    if (field.IsDefined(typeof(SurpressFieldLog), true))
                    {
                        continue;
                    }

                    var value = field.GetValue(obj);
                    var text = extend && field.IsDefined(typeof(ExtendFieldLog), true) ? ExtendedToString(value) : value.ToStringOrNull();
                    sb.Append(' ').Append(field.Name).Append('=')
                      .Append(field.IsDefined(typeof(UnlimitedLogAttribute), true) ? text : text.Limit()).Append(';');
                }
            }

            return sb.Append(" }").ToString();
        }

        private static string ExtendedToString(object value)
        {
            var items = value as IEnumerable;
            if (items == null || value is string)
            {
                return ObjectToString(value, false);
            }

            return "[" + string.Join(", ", items.Cast<object>().Select(item => ObjectToString(item, false))) + "]";
        }
    }
}
