/*
 * Subclass of ShowOptions whose only addition is an obsolete gamerSid property.
 */
using System;
using UnityEngine;

namespace UnityEngine.Advertisements.Optional
{
	public class ShowOptionsExtended : ShowOptions
	{
		[Obsolete ("Please use gamerSid on ShowOptions instead of ShowOptionsExtended")]
		public string gamerSid { get; set; }
	}
}
