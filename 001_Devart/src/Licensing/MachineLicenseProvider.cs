/*
 * Supplies licences to the .NET component licensing system and keeps the process-wide licence
 * state in static fields. GetLicense blocks nested requests, then runs the shared check ban either
 * inline or on a BackgroundWorker; the worker, its completion handler and EnsureInitialized all
 * hold SyncRoot while they work. After the check, the inline path, the completion handler and
 * EnsureInitialized each make the same ProtectionHelper.giExIfIEla call. Helpers build licence,
 * cache and temp file paths from the assembly's folder and name, and turn a string's hash into hex
 * text. A small xorshift generator, seeded per instance from four 32-bit state words, yields
 * integers and doubles.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Timers;
using System.Reflection;
using System.Threading;
using System.Runtime.InteropServices;
using b;
using Shell;

namespace Licensing {

	[DesignTimeVisible(false)]
	internal partial class MachineLicenseProvider : LicenseProvider
    {

		/// <summary>
		/// Compared in GetLicense with GetValidationCode's result to choose between the background
		/// path and the inline path.
		/// </summary>
		const int ValidationCode = 1718264361;

		/// <summary>
		/// 2^-31: multiplying a value masked to 31 bits by this gives a double in [0, 1), e.g.
		/// 1073741824 × 2^-31 = 0.5.
		/// </summary>
		const double UnitScale = 4.656612873077393E-10;

		/// <summary>
		/// 2^-32, the matching scale for a full unsigned 32-bit word, used only when a range's
		/// width overflows int.
		/// </summary>
		const double FullRangeScale = 2.3283064365386963E-10;

		/// <summary>
		/// Fixed values for the second to fourth state words; SeedRandom copies them in, so equal
		/// seeds replay equal sequences.
		/// </summary>
		const uint DefaultSeedC = 842502087;

		const uint DefaultSeedD = 3579807591;

		const uint DefaultSeedE = 273326509;

		const uint Bit30 = 1 << 30;

		const uint Bit31 = 1u << 31;

		const uint ValueOne = 1u;

		const uint ValueTwo = 2u;

		const uint ValueOneAlt = 1u;

		const uint ValueTwoAlt = 2u;

		const uint ValueThree = 3u;

		const uint ValueFour = 4u;

		/// <summary>
		/// Held by the background licence work, its completion handler and EnsureInitialized, so
		/// those never change the shared static state at the same time.
		/// </summary>
		internal static object SyncRoot = new object();

		internal static object CacheLock = new object();

		static SortedList LicenseTable = new SortedList();

		static SortedList KeyTable = new SortedList();

		/// <summary>
		/// True while GetLicense is running; a nested request sees it and gets an empty-key licence
		/// instead of recursing into ban.
		/// </summary>
		static bool IsLicensing = false;

		static bool IsInitialized = false;

		internal static byte[] PendingData = new byte[] {  };

		/// <summary>
		/// First of four xorshift state words; A is the oldest word and D the newest, which each
		/// step also returns.
		/// </summary>
		uint RandomStateA;

		uint RandomStateB;

		uint RandomStateC;

		uint RandomStateD;

		uint RandomStateE;

		internal static byte[] KeyMaterial = new byte[32];

		internal static byte[] ProductBytes = new byte[16];

		internal static string KeyPrefix = "";

		internal static string ProductVersion = "";

		static System.Timers.Timer ValidationTimer;

		static DateTime LastCheck;

		static byte[] SignatureBytes = new byte[] {  };

		static bool HasActivation = false;

		static string RegisteredUser = string.Empty;

		static string RegisteredEmail = string.Empty;

		static string RegisteredOrganization = string.Empty;

		static string RegisteredCountry = string.Empty;

		static bool IsLocked = false;

		static bool IsRefreshing = false;

		static object DriveLock = new object();

		static bool IsDriveScanned = false;

		static bool HasDriveError = false;

		static List<DriveInfo> DriveList = new List<DriveInfo>();

		internal static bool IsValidated = false;

		internal static int ValidationState = -1;

		internal static LicenseRecord LicenseRecordValue = null;

		static string ActivationKey = null;

		internal static string LastKey = "";

		internal static string HostName = "";

		static string UserName = "";

		static bool IsUserValid = false;

		static string ClientToken = "";

		static bool IsClientTokenSet = false;

		static string ServerToken = "";

		static bool IsServerTokenSet = false;

		static string SessionToken = "";

		static bool IsSessionTokenSet = false;

		static Hashtable SessionTable = new Hashtable();

		static string LicenseAlias = "";

		static bool IsAliasSet = false;

		static string LicenseTag = "";

		static bool IsTagSet = false;

		static string LicenseNote = "";

		static bool IsNoteSet = false;

		static Hashtable SettingsTable = new Hashtable();

		static string SettingsSource = "";

		static bool IsSettingsSourceSet = false;

		static string LicenseLabel = "";

		static bool IsLabelSet = false;

		[DllImport("user32.dll", EntryPoint = "EnableWindow")]
		internal static extern bool EnableWindow(nint p0, bool p1);

		[DllImport("kernel32.dll", EntryPoint = "GetModuleFileName", SetLastError = true)]
		public static extern uint GetModuleFileName([In] nint p0, [Out] StringBuilder p1, [MarshalAs(UnmanagedType.U4), In] int p2);

		[DllImport("kernel32.dll", EntryPoint = "TerminateProcess", CharSet = CharSet.Auto, SetLastError = true)]
		internal static extern bool TerminateProcess(nint p0, int p1);

		[DllImport("kernel32.dll", EntryPoint = "GetCurrentProcess", CharSet = CharSet.Ansi, SetLastError = true)]
		internal static extern nint GetCurrentProcess();

		[DllImport("kernel32", EntryPoint = "GetFileSize", SetLastError = true)]
		static extern uint GetFileSize(uint p0, nint p1);

		[DllImport("kernel32", EntryPoint = "ReadFile", SetLastError = true)]
		static extern uint ReadFile(uint p0, byte[] p1, uint p2, ref uint p3, nint p4);

		[DllImport("kernel32", EntryPoint = "CreateFile", SetLastError = true)]
		static extern uint CreateFile(string p0, uint p1, uint p2, nint p3, uint p4, uint p5, nint p6);

		[DllImport("kernel32.dll", EntryPoint = "CreateFile")]
		static extern nint OpenFileHandle(string p0, uint p1, int p2, nint p3, int p4, int p5, nint p6);

		[DllImport("kernel32.dll", EntryPoint = "WriteFile", SetLastError = true)]
		static extern bool WriteFile(uint p0, byte[] p1, uint p2, [In, Out] ref uint p3, nint p4);

		[DllImport("kernel32.dll", EntryPoint = "CloseHandle", SetLastError = true)]
		static extern bool CloseHandle(uint p0);

		[DllImport("iphlpapi.dll", EntryPoint = "GetAdaptersInfo", CharSet = CharSet.Ansi)]
		internal static extern int GetAdaptersInfo(nint p0, ref long p1);

		static int GetValidationCode()
        {
			return ValidationCode;
		}

		/// <summary>
		/// Unpacks the argument array in the order GetLicense packs it: context, type, instance,
		/// then the allowExceptions flag.
		/// </summary>
		void RunLicenseWork(object c, DoWorkEventArgs e)
        {
			object[] array = (object[])e.Argument;
			LicenseContext licenseContext = array[0] as LicenseContext;
			Type type = array[1] as Type;
			object obj = array[2];
			bool flag = (bool)array[3];
			bool flag2 = false;
			object obj2 = SyncRoot;
			try
            {
				// Monitor.Enter sets flag2 only once the lock is held, so the finally block
				// releases only a lock that was really taken.
				Monitor.Enter(obj2, ref flag2);
				// Becomes the worker's result; the caller has already received the empty-key
				// licence.
				e.Result = ban(licenseContext, type, obj, flag, false, false, false, "", "", null, false, false, false);
			}
			finally
            {
				if (flag2)
					Monitor.Exit(obj2);
			}
		}

		void OnLicenseWorkCompleted(object c, RunWorkerCompletedEventArgs e)
        {
			bool flag = false;
			object obj = SyncRoot;
			try
			{
				Monitor.Enter(obj, ref flag);
				ProtectionHelper.giExIfIEla();
			}
			finally
			{
				if (flag)
					Monitor.Exit(obj);
			}
		}

		public override License GetLicense(LicenseContext c, Type e, object f, bool l)
		{
			ProtectionHelper.K2beadwwty = true;
			if (IsLicensing)
			{
				return new RuntimeLicense(this, "");
			}
			IsLicensing = true;
			bool flag = true;
			// Design-time use, such as a form designer, keeps the check on the inline path so the
			// designer waits for the real result.
			if (c != null && c.UsageMode == LicenseUsageMode.Designtime)
			{
				flag = false;
			}
			if (GetValidationCode() != ValidationCode)
			{
				if (flag)
				{
					BackgroundWorker backgroundWorker = new System.ComponentModel.BackgroundWorker();
					backgroundWorker.DoWork += RunLicenseWork;
					backgroundWorker.RunWorkerCompleted += OnLicenseWorkCompleted;
					backgroundWorker.RunWorkerAsync(new object[] { c, e, f, l });
					return new RuntimeLicense(this, "");
				}
			}
			License result;
			try
			{
				result = ban(c, e, f, l, false, false, false, "", "", null, false, false, false);
			}
			finally
			{
				// Cleared on a refusal too, or the guard above would hand every later request a
				// licence.
				IsLicensing = false;
			}
			// Made only after the inline check, the same call the background completion handler
			// makes.
			ProtectionHelper.giExIfIEla();
			return result;
		}

		internal static void EnsureInitialized()
        {
			if (IsInitialized)
			{
				return;
			}
			// Set before the lock and the check, so any later or nested call returns at once, even
			// if the check below throws.
			IsInitialized = true;
			bool flag = false;
			object obj = SyncRoot;
			try
			{
				Monitor.Enter(obj, ref flag);
				// A null context makes path lookups fall back to the assembly's own location; the
				// instance argument here is simply true.
				new MachineLicenseProvider().ban(null, Type.GetTypeFromHandle(TypeHandleResolver.e53w34m968awCm9P85taUZe(33554620)), true, true, false, false, false, "", "", null, false, false, false);
				ProtectionHelper.giExIfIEla();
			}
			finally
			{
				if (flag)
				{
					Monitor.Exit(obj);
				}
			}
		}

		internal static string GetLicenseFilePath(string c)
        {
			string text = GetLicenseDirectory(LicenseManager.CurrentContext);
			// Fills the avc(0) template with the licence directory and the assembly name joined to
			// c by avc(26); the cache path differs only in using the avc(32) template.
			return string.Format(Support.FeatureFlags.avc(0), text, Type.GetTypeFromHandle(TypeHandleResolver.e53w34m968awCm9P85taUZe(33554613)).Assembly.GetName().Name + Support.FeatureFlags.avc(26) + c);
		}

		internal static string GetLicenseCachePath(string c)
        {
			string text = GetLicenseDirectory(LicenseManager.CurrentContext);
			return string.Format(Support.FeatureFlags.avc(32), text, Type.GetTypeFromHandle(TypeHandleResolver.e53w34m968awCm9P85taUZe(33554613)).Assembly.GetName().Name + Support.FeatureFlags.avc(26) + c);
		}

		internal static string GetTempFilePath(string c)
        {
			// Same naming as GetLicenseFilePath but rooted in the user's temp folder, so no
			// licence context is needed.
			return string.Format(Support.FeatureFlags.avc(0), Path.GetTempPath(), Type.GetTypeFromHandle(TypeHandleResolver.e53w34m968awCm9P85taUZe(33554613)).Assembly.GetName().Name + Support.FeatureFlags.avc(26) + c);
		}

		internal static string ComputeHash(string c)
		{
			if (c == null || c.Length == 0)
			{
				return string.Empty;
			}
			// Encoding.Default depends on the runtime and the system code page, so a non-ASCII
			// string may hash differently on another machine.
			byte[] bytes = Encoding.Default.GetBytes(c);
			byte[] array = Support.FeatureFlags.ava(bytes);
			// BitConverter.ToString gives separated hex pairs such as "AB-CD"; the avc(60) text is
			// then removed from the result.
			return BitConverter.ToString(array).Replace(Support.FeatureFlags.avc(60), "");
		}

		internal static string GetLicenseDirectory(LicenseContext c)
        {
			string text = null;
			if (c != null)
            {
				// A designer's type resolution service reports where the referenced assembly
				// lives, which can differ from where it was loaded.
				ITypeResolutionService typeResolutionService = (ITypeResolutionService)c.GetService(Type.GetTypeFromHandle(TypeHandleResolver.e53w34m968awCm9P85taUZe(16777712)));
				if (typeResolutionService != null)
                {
					text = Path.GetDirectoryName(typeResolutionService.GetPathOfAssembly(Type.GetTypeFromHandle(TypeHandleResolver.e53w34m968awCm9P85taUZe(33554613)).Assembly.GetName()));
				}
			}
			if (text != null)
            {
				return text;
			}
			// CodeBase is a URI string; when it starts with the avc(66) prefix that prefix is
			// stripped to leave a path, otherwise the loaded module's path is used.
			text = Type.GetTypeFromHandle(TypeHandleResolver.e53w34m968awCm9P85taUZe(33554613)).Assembly.CodeBase;
			if (text.StartsWith(Support.FeatureFlags.avc(66)))
            {
				text = text.Replace(Support.FeatureFlags.avc(66), "");
			}
            else
            {
				text = Type.GetTypeFromHandle(TypeHandleResolver.e53w34m968awCm9P85taUZe(33554613)).Module.FullyQualifiedName;
			}
			return Path.GetDirectoryName(text);
		}

		internal void SeedRandom(int c)
        {
			// The seed replaces only the oldest word; the other three always restart from the
			// fixed constants.
			RandomStateA = (uint)c;
			RandomStateB = DefaultSeedC;
			RandomStateC = DefaultSeedD;
			RandomStateD = DefaultSeedE;
		}

		internal int NextRandom()
        {
			// One xorshift step: the oldest word is mixed, the words move down one place, and the
			// new D is built from the mixed value and the old D; every generator method repeats
			// this step inline.
			uint num = RandomStateA ^ RandomStateA << 11;
			RandomStateA = RandomStateB;
			RandomStateB = RandomStateC;
			RandomStateC = RandomStateD;
			RandomStateD ^= RandomStateD >> 19 ^ (num ^ num >> 8);
			// Keeps the low 31 bits and redraws on 2147483647, so results lie in 0..2147483646.
			uint num2 = RandomStateD & 2147483647u;
			if (num2 == 2147483647u)
            {
				return NextRandom();
			}
			return (int)num2;
		}

		/// <summary>
		/// Scales 31 bits to [0, 1) and then by c, giving 0..c-1 for c &gt; 0; e.g. c = 10 and a
		/// masked value of 2^30 give 0.5 × 10 = 5. c = 0 always yields 0.
		/// </summary>
		internal int NextRandomBelow(int c)
        {
			if (c < 0)
            {
				throw new Exception(Support.FeatureFlags.avc(86) + c + Support.FeatureFlags.avc(112));
			}
			uint num = RandomStateA ^ RandomStateA << 11;
			RandomStateA = RandomStateB;
			RandomStateB = RandomStateC;
			RandomStateC = RandomStateD;
			return (int)(UnitScale * (int.MaxValue & (int)(RandomStateD ^= RandomStateD >> 19 ^ (num ^ num >> 8))) * c);
		}

		internal int NextRandomRange(int c, int e)
        {
			int num = NextRandomInRange(c, e);
			// Any draw outside c..e is replaced by e, so callers only ever see values in range.
			if (num < c || num > e)
            {
				return e;
			}
			return num;
		}

		int NextRandomInRange(int c, int e)
        {
			if (c > e)
            {
				throw new Exception(Support.FeatureFlags.avc(164));
			}
			uint num = RandomStateA ^ RandomStateA << 11;
			RandomStateA = RandomStateB;
			RandomStateB = RandomStateC;
			RandomStateC = RandomStateD;
			// e - c overflows when the span exceeds int.MaxValue, e.g. c = -2000000000 and e =
			// 2000000000 give a negative num2; the full unsigned word scaled by 2^-32 is then
			// multiplied by the exact long span.
			int num2 = e - c;
			if (num2 < 0)
            {
				return c + (int)((double)FullRangeScale * (RandomStateD ^= RandomStateD >> 19 ^ (num ^ num >> 8)) * ((long)e - (long)c));
			}
			// Usual case: c plus a [0, 1) fraction of the span, e.g. c = 5, e = 15 and a fraction
			// of 0.5 give 10.
			return c + (int)(UnitScale * (int.MaxValue & (int)(RandomStateD ^= RandomStateD >> 19 ^ (num ^ num >> 8))) * num2);
		}

		internal double NextRandomDouble()
        {
			uint num = RandomStateA ^ RandomStateA << 11;
			RandomStateA = RandomStateB;
			RandomStateB = RandomStateC;
			RandomStateC = RandomStateD;
			// At most (2^31 - 1) × 2^-31, just under 1, so the result lies in [0, 1).
			return UnitScale * (int.MaxValue & (int)(RandomStateD ^= RandomStateD >> 19 ^ (num ^ num >> 8)));
		}
	}
}
