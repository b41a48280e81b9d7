/*
 * Provider contract that is configured from string key-value pairs and reports whether a native
 * implementation backs it.
 */
using System.Collections.Generic;

namespace Soomla.Profile {
	public interface IProvider{
		/// <summary>
		/// Configure
		/// </summary>
		/// <param name="providerParams">Key-value of parameters to configure with.</param>
		void Configure(Dictionary<string, string> providerParams);

		/// <summary>
		/// Returns <code>true</code> if provider is natively implemented.
		/// </summary>
		bool IsNativelyImplemented();
	}
}
