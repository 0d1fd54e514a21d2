// Stand-in for the Flurry analytics plug-in: LogEvent prints the event and its parameters.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Analytics
{
	public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>, new()
	{
		static T instance;

		public static T Instance
		{
			get
			{
				if (instance == null)
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				return instance;
			}
		}
	}

	public class Flurry : MonoSingleton<Flurry>
	{
		public EventRecordStatus LogEvent(string eventId, Dictionary<string, string> parameters)
		{
			Console.WriteLine("Flurry " + eventId + string.Concat(parameters.Select(p => " " + p.Key + "=" + p.Value)));
			// Always Recorded in this stub, while the real Flurry SDK reports each event's actual
			// status.
			return EventRecordStatus.Recorded;
		}
	}
}
