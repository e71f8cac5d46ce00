namespace AgentClient.Core.Ums
{
    using System;
    using Ums.UmsChannels;
    using Core.Acd.ConfigData;
    using CrossCutting.Logger;

    /// <summary>
    /// A class to handle the UmsIssue.
    /// </summary>
    public class UmsIssue : IUmsIssue, IPlaceholderSubstitution
    {
        private readonly string description;
        private readonly string statisticName;
        private readonly ConfigController configController;
        private readonly IPlaceholderSubstitution placeholderSubstitution;
        private readonly ILetterAddress letterAddress;
                
        /// <summary>
        /// Initializes a new instance of the <see cref="UmsIssue" /> class.
        /// </summary>       
        public UmsIssue(string description, string statisticName, ConfigController configController, IPlaceholderSubstitution placeholderSubstitution, ILetterAddress letterAddress)
        {
            this.letterAddress = letterAddress;
            this.description = description;
            this.statisticName = statisticName;
            this.configController = configController;
            this.placeholderSubstitution = placeholderSubstitution;
        }

        /// <summary>
        /// Gets the letter address.
        /// </summary>
        public ILetterAddress LetterAddress
        {
            get
            {
                return this.letterAddress;
            }
        }

        /// <summary>
        /// Gets the date time for sending.
        /// </summary>
        /// <value>
        /// The date time for sending.
        /// </value>        
        public DateTime GetSendingDateAndTime => DateTime.Now;

        /// <summary>
        /// Gets a description of the current topic.
        /// </summary>
        /// <value>
        /// The description of the topic.
        /// </value>
        public string Description => this.description;
        /// <summary>
        /// Gets the name that is displayed in the statistic view.
        /// </summary>
        /// <value>
        /// The name for the statistic view.
        /// </value>
        public string StatisticName => this.statisticName;
        /// <summary>
        /// Determines whether the current channel is allowed
        /// </summary>
        /// <param name="channel">Contains a list of the possible channels</param>
        /// <returns>True =  if the current channel is allowed, False = if the current channel is not allowed/null</returns>
        public bool IsChannelAllowed(UmsChannelKind channel)
        {
            try
            {
                // Permissions come from the group active at call time, so the answer can change
                // between calls.
                GroupConfig currentGroup = this.configController.GetCurrentGroupConfig();
                return currentGroup.AcdUmsPermissions.IsChannelWithoutCallAllowed(channel);


            }
            catch (Exception exception)
            {
                // Any failure, such as missing group config, is reported as not allowed rather
                // than thrown.
                Logger.ErrorException("IsChannelAllowed --> return false", exception);
                return false;
            }
        }
        /// <summary>
        /// Replaces the requested text with PlaceholderType.
        /// </summary>
        /// <param name="affectedText">The effected text which has to be replaced.</param>
        /// <returns></returns>
        public string Replace(string affectedText)
        {
            // With no substitution object the text is returned unchanged, so a null input stays
            // null.
            if (this.placeholderSubstitution != null)
                affectedText = this.placeholderSubstitution.Replace(affectedText);
            return affectedText;           
        }

        /// <summary>
        /// Gets the default address. This issue has no default address.
        /// </summary>
        /// <returns>An empty string.</returns>
        public string GetDefaultAddress(UmsChannelKind channel)
        {
            // Every channel gets an empty address, which fits DefaultAddressSupported being false.
            string fromAddress = string.Empty; 
            
            return fromAddress;
        }

        /// <summary>
        /// If true, overwrite here the method in all inherited classes:
        /// <see cref="GetDefaultAddress"/>
        /// This ensures users will only see the option <see cref="UmsTemplates.IConfiguredReplyTo"/>, even if it's configured wrong
        /// Example: see notification issue
        /// Default is false for all other issues.
        /// </summary>
        public bool DefaultAddressSupported => false;
    }
}
