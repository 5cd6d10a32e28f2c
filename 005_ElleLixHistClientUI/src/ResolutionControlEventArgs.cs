/*
 * Event arguments that carry a single flag, which the constructor sets.
 */
using System;

namespace ElleLix.HistClient.UI
{
	public class ResolutionControlEventArgs : EventArgs
	{
		public bool m_bEntering;

		public ResolutionControlEventArgs( bool entering )
		{
			m_bEntering = entering;
		}
	}
}
