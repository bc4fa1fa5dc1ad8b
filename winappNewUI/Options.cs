/*
 * Stores a login, password and account type, and turns them into XML text and back with
 * XmlSerializer, which reads and writes only the three public properties.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Text;
namespace winappNewUI
{	
	[Serializable()]
	public class Options
	{
		string login;
		string password;
		AccountType accountType;
		
		public static string Serialize(Options options)
		{
			//serializes to a string
			XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(Options));
			StringBuilder sb = new StringBuilder();
			ser.Serialize(new StringWriter(sb), options);
			return sb.ToString();
		}

		public static Options Deserialize(string value)
		{
			//deserializes from a string
			XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(Options));
			// Malformed XML makes Deserialize throw InvalidOperationException.
			return (Options)ser.Deserialize(new StringReader(value));		
		}		
		
		/// <summary>
		/// XmlSerializer needs this public parameterless constructor to build the object when
		/// deserializing.
		/// </summary>
		public Options()
		{
		}
		public string Login
		{
			get{return login;}
			set{login = value;}
		}
		public string Password
		{
			get{return password;}
			set{password = value;}
		}		
		public AccountType AccountType
		{
			get{return accountType;}
			set{accountType = value;}
		}
	}
}
