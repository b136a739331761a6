// Stand-in for UnityEngine.EventSystems: only UIBehaviour, the base of the UI components, with
// Unity's overridable messages (the player loop calls them by name). src uses no event-system
// types of its own (no EventSystem, PointerEventData or IPointer*Handler).
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }
        public virtual bool IsActive() => isActiveAndEnabled;
    }
}
