/*
 * Carries the collection list to TextModulesChanged subscribers. It keeps the reference it is
 * given, so they see the controller's current list.
 */
using System;
using System.Collections.Generic;

namespace AgentClient.Core.TextModules
{
	public class TextModuleEventArgs : EventArgs
		{                                   		
			private readonly List<TextModuleCollection> textModuleCollections;
			#region Construction

			internal TextModuleEventArgs(List<TextModuleCollection> textModuleCollections) 
			{
				this.textModuleCollections = textModuleCollections;
			}

			#endregion

			#region Properties

			public IEnumerable<TextModuleCollection> TextModuleCollections
			{
				get { return textModuleCollections; }
			}

			#endregion
		}
}
