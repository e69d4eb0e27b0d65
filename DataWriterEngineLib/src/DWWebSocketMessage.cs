/*
 * Defines the JSON envelope exchanged over the websockets: a method name plus typed parameters.
 * Senders fill it with setParameters and serialize it. Receivers deserialize it and call DoIt,
 * which finds the named public method on a target, checks that it belongs to contract T, and
 * invokes it with the decoded parameters. The Convert helpers build objects from property
 * dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using CommonLib;
using log4net;

namespace DataWriterEngineLib
{
	public class DWWebSocketMessage
	{
		public static DWWebSocketMessage DeserializeMessage(string message)
		{
			return JsonConvert.DeserializeObject<DWWebSocketMessage>(message);
		}

		public static string SerializeMessage(DWWebSocketMessage message)
		{
			return JsonConvert.SerializeObject(message);
		}

		public string Method { get; set; }
		public DWParamTyped[] Parameters { get; set; }

		/// <summary>
		/// Each object is wrapped in a fresh DWParamTyped, so its type tag is inferred from the
		/// value.
		/// </summary>
		public void setParameters(object[] objects)
		{
			if (objects == null)
			{
				Parameters = null;
				return;
			}

			Parameters = new DWParamTyped[objects.Length];
			int i = 0;
			foreach (var obj in objects)
			{
				Parameters[i] = new DWParamTyped();
				Parameters[i].Value = obj;
				i++;
			}
		}

		/// <summary>
		/// Reading each Value turns JSON tokens back into typed objects according to their tags.
		/// </summary>
		public object[] getParameters()
		{
			if (Parameters == null)
			{
				return null;
			}

			var parameters = new object[Parameters.Length];
			int i = 0;
			foreach (var tp in Parameters)
			{
				parameters[i] = tp.Value;
				i++;
			}

			return parameters;
		}

		public object DoIt<T>(object target)
		{
			Trace.Assert(target != null, "Target cannot be null.");
			var type = target.GetType();

			Trace.Assert(typeof(T).IsAssignableFrom(type), "Wrong target type.");

			// More than one member with this name means overloads, so the argument types are used
			// to pick one.
			var members = type.GetMember(Method);

			var parameters = getParameters();

			object[] paramcopy = parameters;

			MethodInfo methodInfo = null;
			if (paramcopy != null && members != null && members.Length > 1)
			{
				var typeslist = new List<Type>();
				// Types are collected only up to the first null argument, and the argument list is
				// cut to that length, e.g. ("a", null, 3) looks up Method(string) and invokes it
				// with just "a".
				foreach (object o in paramcopy)
				{
					if (o != null)
					{
						typeslist.Add(o.GetType());
					}
					else
					{
						parameters = new object[typeslist.Count];
						Array.Copy(paramcopy, parameters, typeslist.Count);
						break;
					}
				}

				methodInfo = type.GetMethod(Method, typeslist.ToArray());
			}
			else
			{
				methodInfo = type.GetMethod(Method);
			}

			// A method found by name but not part of contract T is treated as not found, so only
			// contract methods can be called remotely.
			if (methodInfo != null && !IsContractMethod<T>(type, methodInfo))
			{
				methodInfo = null;
			}

			if (methodInfo == null)
			{
				var p = string.Empty;
				if (paramcopy == null)
				{
					p = "Remote message has no parameters";
				}
				else
				{
					foreach (object o in paramcopy)
					{
						p += o.GetType() + ", ";
					}
				}

				throw new Exception(string.Format("Target method `{0}` cannot be found - {1}", Method, p));
			}

			// Exceptions thrown by the invoked method arrive wrapped in TargetInvocationException.
			return methodInfo.Invoke(target, parameters);
		}		

		/// <summary>
		/// For a class contract, the method's declaring type must derive from it. For an interface
		/// contract, the method must implement a member of that interface or of one it inherits,
		/// checked through the target type's interface map.
		/// </summary>
		private static bool IsContractMethod<T>(Type type, MethodInfo methodInfo)
		{
			var contract = typeof(T);
			if (!contract.IsInterface)
			{
				return methodInfo.DeclaringType != null && contract.IsAssignableFrom(methodInfo.DeclaringType);
			}

			foreach (var iface in new[] { contract }.Concat(contract.GetInterfaces()))
			{
				if (iface.IsAssignableFrom(type) &&
					type.GetInterfaceMap(iface).TargetMethods.Any(m => m.MethodHandle == methodInfo.MethodHandle))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Elements that are not Dictionary&lt;string, object&gt; are passed on as null to the
		/// single-object overload.
		/// </summary>
		public static T[] Convert<T>(object[] objs) where T : class
		{
			var ret = new T[objs.Length];
			for (int i = 0; i < objs.Length; i++)
			{
				ret[i] = Convert<T>(objs[i] as Dictionary<string, object>);
			}
			return ret;
		}

		/// <summary>
		/// Needs a public parameterless constructor. Keys without a matching public property are
		/// ignored, and values are assigned without conversion.
		/// </summary>
		public static T Convert<T>(Dictionary<string, object> properties) where T : class
		{
			var t = typeof(T);
			var ret = (T)Activator.CreateInstance(t);
			foreach (var k in properties.Keys)
			{
				var pi = t.GetProperty(k);
				if (pi != null)
				{
					pi.SetValue(ret, properties[k], null);
				}
			}
			return ret;
		}
		

		protected static readonly ILog log = LogManager.GetLogger(typeof(DWWebSocketMessage));
	}
}
