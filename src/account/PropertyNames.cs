// The names that the account rows' Clone (key, token) and MyMarshaller (m_Index, m_SerialNo; id, serial_no)
// give to the two fields of Api.Property: the row's index and its account serial number.
public static class PropertyNames
{
	extension(Api.Property p)
	{
		public ref long key => ref p.Id;
		public ref long m_Index => ref p.Id;
		public ref long id => ref p.Id;
		public ref long token => ref p.Value;
		public ref long m_SerialNo => ref p.Value;
		public ref long serial_no => ref p.Value;
	}
}
