// Part of the Visual Studio stand-in (see README): Castle DynamicProxy objects that answer only
// the members of a large COM interface that the add-in calls.
using System;
using System.Collections.Generic;
using Castle.DynamicProxy;

namespace VisualStudioStandIn
{
	/// <summary>
	/// Member name (a property's getter is "get_Name") to what it does with the call's arguments;
	/// out arguments are set in the array.
	/// </summary>
	public class Members : Dictionary<string, Func<object[], object>>, IInterceptor
	{
		private static readonly ProxyGenerator s_Generator = new ProxyGenerator();

		public void Intercept(IInvocation invocation)
		{
			Func<object[], object> member;
			if (!TryGetValue(invocation.Method.Name, out member))
				throw new NotImplementedException(invocation.Method.DeclaringType.Name + "." + invocation.Method.Name);
			invocation.ReturnValue = member(invocation.Arguments);
		}

		public T Fake<T>(params Type[] alsoImplements)
		{
			return (T)s_Generator.CreateInterfaceProxyWithoutTarget(typeof(T), alsoImplements, this);
		}
	}
}
