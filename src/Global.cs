/*
 * Defines an empty Global class with only a parameterless constructor that does nothing.
 */
using UnityEngine;
class Global
	{
		public Global()
		{
		}
	}
