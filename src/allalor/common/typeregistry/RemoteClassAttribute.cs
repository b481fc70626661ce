using System;
using System.Collections.Generic;

namespace allalor.common.typeregistry
{
	/// <summary>
	/// Ties a class to the class alias its objects carry in AMF data.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class RemoteClassAttribute : Attribute
	{
		private static Dictionary<string, Type> _typesByAlias;

		public string alias;

		/// <summary>
		/// Gets the class of this assembly that carries the given alias, or null.
		/// </summary>
		public static Type GetTypeByAlias(string remoteAlias)
		{
			if (_typesByAlias == null)
			{
				_typesByAlias = new Dictionary<string, Type>();
				foreach (Type type in typeof(RemoteClassAttribute).Assembly.GetTypes())
				{
					var attribute = (RemoteClassAttribute)GetCustomAttribute(type, typeof(RemoteClassAttribute), false);
					if (attribute != null)
						_typesByAlias[attribute.alias] = type;
				}
			}
			Type result;
			_typesByAlias.TryGetValue(remoteAlias, out result);
			return result;
		}
	}
}
