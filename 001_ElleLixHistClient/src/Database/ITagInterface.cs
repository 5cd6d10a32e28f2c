using System;
using System.Runtime.InteropServices;
namespace ElleLix.HistClient.Database
{
	#region Public interface defn
	/// <summary>
	/// Tag Interface to tag created by call to server object.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("5F400F4E-920D-443b-BF71-140918369110")]
    [ComVisible(true)]
	public interface ITagInterface
	{
		/// <summary>
		/// Get a string representation of the creation date of tag.
		/// </summary>
		string DateCreated
		{get;}

		/// <summary>
		/// Get the Description of the tag.
		/// </summary>
		string Description
		{get;}

		/// <summary>
		/// Get IO address of the tag.
		/// </summary>
		string IOAddress
		{get;}
		
		/// <summary>
		/// Get the value of the RawMax property of the tag.
		/// </summary>
		double MaxRaw
		{get;}

		/// <summary>
		/// Get the value of the RawMin property of the tag.
		/// </summary>
		double MinRaw
		{get;}
		
		/// <summary>
		/// Get the value of the MinEU property of the tag.
		/// </summary>
		double MinEU
		{get;}
		
		/// <summary>
		/// Get the value of the MaxEU property of the tag.
		/// </summary>
		double MaxEU
		{get;}

		/// <summary>
		/// Get the value of the mode of the tag.
		/// </summary>
		string Mode
		{get;}

		/// <summary>
		/// Gets the name of the tag.
		/// </summary>
		string Name
		{get;}
		
		/// <summary>
		/// Gets the server that this tag was created on.
		/// </summary>
		IServerBase Server
		{get;}

		/// <summary>
		/// Gets the tagtype as a string.
		/// </summary>
		string Type
		{get;}

		/// <summary>
		/// Gets the tagtype as a enum value.
		/// </summary>
		aaTagType TypeAsTagType
		{get;}
		
		/// <summary>
		/// Gets the units descrition.
		/// </summary>
		string Units
		{get;}

		/// <summary>
		/// Gets the discrete 0 message.
		/// </summary>
		string Message0
		{get;}

		/// <summary>
		/// Gets the discrete 1 message
		/// </summary>
		string Message1
		{get;}

		/// <summary>
		/// Gets the RawType of the tag as a simple integer.
		///	Observed Values: 0  Float (soon to be obsolete)
		/// 1  signed char
		/// 2 unsigned char (might be used?)
		///	3  16 bit signed int
		///	4  16 bit unsigned int
		///	5  32 bit signed int (soon to be obsolete)
		///	6  32 bit unsigned int (soon to be obsolete)
		///	Any value above six must be implemented as complex data.
		/// </summary>
		int RawType
		{get;}

		/// <summary>
		/// Gets the hierarchical name of the tag or null
		/// </summary>
		string HierarchicalName
		{get;}
	}
	#endregion //interface defn
}
