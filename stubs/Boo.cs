// A stand-in for the part of Boo's runtime that the scripts call: Boo.Lang.Hash.
using System.Collections;

namespace Boo.Lang
{
	public class Hash : Hashtable { }
}
