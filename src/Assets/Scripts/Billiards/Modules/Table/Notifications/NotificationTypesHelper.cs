/*
 * Maps each NotificationTypes value to the string key used to build vocabulary IDs. The key
 * defaults to the enum member name, and one member is overridden so it shares another event's key.
 */
using System;
using System.Collections.Generic;

namespace Assets.Scripts.Billiards.Modules.Table.Notifications
{
	public static class NotificationTypesHelper
	{
		private static Dictionary<NotificationTypes, string> typeToNameMapping;

		static NotificationTypesHelper()
		{
			typeToNameMapping = new Dictionary<NotificationTypes, string>();

			foreach (NotificationTypes type in Enum.GetValues(typeof(NotificationTypes)))
			{
				typeToNameMapping[type] = Enum.GetName(typeof(NotificationTypes), type);
			}
			typeToNameMapping[NotificationTypes.B_EVENT_GAME_END_3_TIMEOUTS] = "B8_EVENT_GAME_END";
		}

		public static string MessageIDS(this NotificationTypes type)
		{
			// Values outside the enum, such as a cast integer, return an empty string.
			if (typeToNameMapping.ContainsKey(type))	
			{
				return typeToNameMapping[type];
			}
			return string.Empty;
		}
	}
}
