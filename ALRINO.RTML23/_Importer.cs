/*
 * Declares an importer contract that takes a database, imports from a file path or XML string, and
 * exposes three get-only lists.
 */
namespace ALRINO.RTML23 
{
using System.Runtime.InteropServices;

	/// <summary>
	/// The fixed GUID gives this interface a stable COM identity.
	/// </summary>
	[GuidAttribute("C8382DB9-CD24-4cbd-B674-8DE34E882DD5")]
	public interface _Importer
	{
		ALRINO.Scheduler.Database DB{get; set;}
 
		void Import(string RtmlFile);

		void ImportString(string XML);

		System.Collections.ArrayList Users{get;}

		System.Collections.ArrayList Projects{get;}

		System.Collections.ArrayList Plans{get;}
	}
}
