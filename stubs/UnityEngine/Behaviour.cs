// Stand-in for UnityEngine.Behaviour (Unity engine): a component that can be enabled; OnEnable/OnDisable run when that changes.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, started;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (awoken && owner != null && owner.activeInHierarchy)
					Engine.Send(this, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}
}
