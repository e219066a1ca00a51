/*
 * Holds the module's load bookkeeping types: a fixed-size LanguageSupport block, a three-step
 * Progress.State, load exception types, and ModuleUninitializer, a process-wide stack of teardown
 * handlers hooked to domain unload and process exit.
 */
namespace CrtImplementationDetails
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct LanguageSupport
	{
	}

	internal static class Progress
	{
		internal enum State
		{
			NotStarted,
			Started,
			Completed
		}
	}

	internal class ThisModule
	{
	}

	internal class ModuleLoadException : Exception
	{
		public ModuleLoadException(string message) : base(message)
		{
		}

		public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
		{
			this.NestedException = nestedException;
		}

		public readonly Exception NestedException;
	}

	/// <summary>
	/// Runs the handlers added by the module once, last added first, when the domain unloads or
	/// the process exits.
	/// </summary>
	internal class ModuleUninitializer
	{
		/// <summary>
		/// Created during type initialization, so the constructor's event subscriptions happen once
		/// per domain.
		/// </summary>
		internal static ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

		private readonly Stack<EventHandler> handlers = new Stack<EventHandler>();

		private ModuleUninitializer()
		{
			AppDomain.CurrentDomain.DomainUnload += this.SingletonDomainUnload;
			// Both events share one handler; whichever fires first drains the stack, leaving the
			// later one nothing to run.
			AppDomain.CurrentDomain.ProcessExit += this.SingletonDomainUnload;
		}

		internal void AddHandler(EventHandler handler)
		{
			lock (this.handlers)
			{
				this.handlers.Push(handler);
			}
		}

		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			lock (this.handlers)
			{
				while (this.handlers.Count > 0)
				{
					// A throwing handler stops the loop with the remaining handlers still stacked,
					// so a later event runs them.
					this.handlers.Pop()(source, arguments);
				}
			}
		}
	}
}
