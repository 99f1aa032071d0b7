namespace CalbeVik
{
	/// <summary>
	/// D4AItemGroup contains a list of D4AItems that are catalogued at different locations in DRIMSAT4A
	/// It also contains a parent D4AItemGroup that corresponds to the D4AItemGroup contained in DRIMSAT4A
	/// </summary>
	public class D4AItemGroup
	{
		public D4AItemGroup(string sName)
		{
			m_sName = sName;
		}

		public string Name
		{
			get { return m_sName; }
		}

		public string Description
		{
			get { return m_sDescription; }
			set { m_sDescription = value; }
		}

		public string Parent
		{
			get { return m_sParent; }
			set { m_sParent = value; }
		}

		private string m_sName = "";
		private string m_sDescription = "";
		private string m_sParent = "";
	}
}
