/*
 * Exception for too many test-definition windows, carrying the maximum count. The count is written
 * and read under the same qualified key during serialization and is the only argument for the
 * localized message.
 */
using System;
using System.Runtime.Serialization;
using Agilent.B1500.Nls;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	[Serializable()]
	public class TooManyTestDefinitionWindowException : NlsException
	{
		public TooManyTestDefinitionWindowException( int maxCount )
		{
			this.maxCount = maxCount;
		}

		public TooManyTestDefinitionWindowException( SerializationInfo info,
													 StreamingContext context )
		: base( info, context ) {
			// The key must match the one GetObjectData writes, or deserialization fails to find
			// the count.
			maxCount = info.GetInt32
				( Qualify( "MaxCount" ) );
		}

		public int MaxCount {
			get {
				return maxCount;
			}
		}

		public override void GetObjectData( SerializationInfo info,
											StreamingContext context ) {
			base.GetObjectData( info, context );
			info.AddValue( Qualify( "MaxCount" ),
						   maxCount );
		}

		/// <summary>
		/// The message key comes from the base class; maxCount becomes its single format argument.
		/// </summary>
		protected override NlsMessage CreateNlsMessage( string key ) {
			return new NlsMessage( key,
								   new Object[] { maxCount } );
		}

		readonly int maxCount;
	}
}
