/*
 * Checks the module's load lifecycle through Module1: first use completes every stage,
 * DomainUnload tears down and releases the lock, and a refused native stage surfaces as
 * ModuleLoadException; each test restarts the module so later tests find it loaded.
 */
namespace BelnoTra.WaveExNet.Tests
{
	using System;
	using CrtImplementationDetails;
	using Xunit;

	public class ModuleStartTests
	{
		// Starts the module again as its type initializer does.
		private static unsafe void Start()
		{
			Module1.ResetUninitialized();
			LanguageSupport languageSupport;
			Module1.ConstructLanguageSupport(&languageSupport);
			try
			{
				Module1.Initialize(&languageSupport);
			}
			finally
			{
				// Runs even when Initialize throws, so the language-support block is always
				// destroyed.
				Module1.DestroyLanguageSupport(&languageSupport);
			}
		}

		[Fact]
		public void FirstUseInitializesTheModule()
		{
			new OnWaveOutRequestDataArgs(4).WriteData(new byte[4], 0, 4);
			Assert.Equal(1, Module1.initialized);
			Assert.All(new[] { Module1.initializedVtables, Module1.initializedNative, Module1.initializedPerProcess, Module1.initializedPerAppDomain }, state => Assert.Equal(Progress.State.Completed, state));
			Assert.True(Module1.IsLockCreated());
		}

		[Fact]
		public void DomainUnloadTearsDownOnceAndReleasesTheLock()
		{
			Module1.DomainUnload(null, EventArgs.Empty);
			// The counts still read zero after this repeat, so teardown happens only once.
			Module1.DomainUnload(null, EventArgs.Empty);
			Assert.Equal(0, Module1.domainCount);
			Assert.Equal(0, Module1.lockCount);
			Assert.False(Module1.IsLockCreated());
			Assert.False(Module1.perProcessInitialized);
			Start();
			Assert.Equal(1, Module1.domainCount);
			Assert.True(Module1.IsLockCreated());
		}

		[Fact]
		public void FailingStageIsReportedWithItsMessage()
		{
			Module1.DomainUnload(null, EventArgs.Empty);
			// A DllMain call in progress (process attach) makes the native stage refuse to run.
			Module1.__native_dllmain_reason = 1U;
			try
			{
				Exception e = Assert.Throws<ModuleLoadException>(Start);
				Assert.Equal("The C++ module failed to load during native initialization.\n", e.Message);
				Assert.Equal(0, Module1.domainCount);
				Assert.False(Module1.IsLockCreated());
			}
			finally
			{
				// Reset before restarting, since Start would fail the same way with the refused
				// reason still set.
				Module1.__native_dllmain_reason = uint.MaxValue;
				Start();
			}
		}
	}
}
