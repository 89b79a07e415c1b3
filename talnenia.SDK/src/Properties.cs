using System.Runtime.CompilerServices;

// The PG app reads the settings store's tables and the Firefox profile through the SDK.
[assembly: InternalsVisibleTo("PrivacyGuardianApplication")]
[assembly: InternalsVisibleTo("talnenia.Tests")]
