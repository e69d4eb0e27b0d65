using System;
using System.Reflection;
using System.Runtime.InteropServices;
using BRARINIA.ZENRELIA.Tasks.Own;

#pragma warning disable 1591

[assembly: AssemblyTitle("BRARINIA.ZENRELIA.Data")]
[assembly: AssemblyDescription(@"Document Data including Serialization Support")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Example Engineering")]
[assembly: AssemblyProduct("BRARINIA.ZENRELIA.Data")]
[assembly: AssemblyCopyright("Copyright ©  2018")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: ComVisible(false)]
[assembly: Guid("e2faca31-0099-48d6-88e7-54fd44ec14fc")]
[assembly: AssemblyVersion("3.5.9025.28096")] // Release Number n.n.VERSIONDATE.VERSIONTIME (no leading zeroes!)
[assembly: AssemblySourceCommit(sourceCodeChangeDescription: "HeippaDetector Test blijkt te falen op LMN4466; aangepast")]

#pragma warning restore 1591
