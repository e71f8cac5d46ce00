/*
 * Holds one field taken from a dynamic result, keeping its identifiers, name and value, plus a
 * classification value that can override the raw value.
 */
using AgentClient.CrossCutting.Logger;
using Newtonsoft.Json;
using System;

namespace AgentClient.Core.Ums
{
    public class DataField
    {
        private string classifictionFieldValue;
        public DataField(dynamic result)
        {
            // If a member read throws, earlier assignments stay set, later properties stay null,
            // and the error is only logged.
            try
            {
                ImportFormatUUID = result.uuid;
                FunctionalFieldUUID = result.functionalfielduuid;
                Name = result.name;
                FieldValue = result.Value;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex, null);
            }
        }

        public string ImportFormatUUID { get; private set; }
        public string FunctionalFieldUUID { get; private set; }
        public string Name { get; private set; }
        public string FieldValue { get; private set; }

        public string ClassifictionFieldValue
        {
            get
            {
                // A null or empty override, including one set to empty, falls back to FieldValue.
                return string.IsNullOrEmpty(classifictionFieldValue) ? FieldValue : classifictionFieldValue;
            }
            set
            {
                classifictionFieldValue = value;
            }
        }
    }
}
