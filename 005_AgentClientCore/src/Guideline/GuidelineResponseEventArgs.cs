namespace AgentClient.Core.Guideline;

/// <summary>
/// Event signatures for guideline configuration changes, updates and responses.
/// </summary>
public delegate void GuidelineConfigurationHandler(object sender, GuidelineConfigurationChangedArgs args);
public delegate void GuidelineEventHandler(object sender, GuidelineEventArgs eventArgs);

public delegate void GuidelineResponseEventHandler(object sender, GuidelineResponseEventArgs args);
