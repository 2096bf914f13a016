namespace Ixtevik.TotalTV.Logic.Digest
{
	public class PlugInInfo
	{
		public string plugInName_;

		public string plugInCopyrightName_;

		public string plugInVersion_;

		internal unsafe PlugInInfo(char* plugInName, char* plugInCopyrightName, char* plugInVersion)
		{
			plugInName_ = new string(plugInName);
			plugInCopyrightName_ = new string(plugInCopyrightName);
			plugInVersion_ = new string(plugInVersion);
		}

		public PlugInInfo()
		{
			plugInName_ = plugInCopyrightName_ = plugInVersion_ = "";
		}

		internal virtual PlugInInfo Assign(PlugInInfo other)
		{
			// A reference check skips copying onto itself, and returning this allows chaining.
			if (this != other)
			{
				plugInName_ = other.plugInName_;
				plugInCopyrightName_ = other.plugInCopyrightName_;
				plugInVersion_ = other.plugInVersion_;
			}
			return this;
		}
	}
}
