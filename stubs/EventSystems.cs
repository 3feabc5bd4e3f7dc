// Stands in for Unity's UnityEngine.EventSystems: the current EventSystem and its selected object (a click selects).
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }

        public GameObject currentSelectedGameObject { get; internal set; }

        void OnEnable()
        {
            current = this;
        }
    }
}
