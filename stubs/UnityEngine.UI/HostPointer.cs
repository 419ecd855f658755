// The engine stand-in's own part (not a Unity API): StandIn.Host delivering a person's pointer and keyboard
// to the UI as Unity's event system would. The object under the pointer is named by the caller (there is no
// UI raycast here); each call runs one frame afterwards, as the mouse helpers in StandIn.cs do.
//   Host.PointerClick(go)      press and release on a UI object: IPointerDownHandler, then IPointerClickHandler
//                              (a Button's onClick fires when it is interactable and active), each found on the
//                              object or, as in Unity, on the nearest parent that has one.
//   Host.Click(button)         the same on a Button. (Host.Click(GameObject) stays the 3D mouse: OnMouseDown/Up.)
//   Host.PointerEnter(go) / Host.PointerExit(go)   the pointer coming over / leaving a UI object.
//   Host.Drag(go, from, to, dropOn)   press on go, begin-drag, drag from 'from' to 'to' (screen pixels), enter and
//                              drop on 'dropOn' (null: nothing under the pointer), end-drag.
//   Host.Type(field, text)     select the field and type the characters at its end ('\b' erases one), then end
//                              the edit (onEndEdit), for TMP_InputField and InputField; nothing when it is read-only,
//                              not interactable or inactive.
//   Host.Choose(dropdown, i)   open the dropdown and pick option i (onValueChanged when it changes), for
//                              TMP_Dropdown and Dropdown; nothing when it is not interactable or inactive.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace StandIn
{
    public static partial class Host
    {
        public static void PointerClick(GameObject go)
        {
            if (!Reachable(go)) { Frame(); return; }
            var data = new PointerEventData { position = Input.mousePosition };
            Execute<IPointerDownHandler>(go, h => h.OnPointerDown(data));
            Selectable selected = go.GetComponentInParent<Selectable>();
            if (selected is TMP_InputField field && field.IsInteractable()) field.onSelect.Invoke(field.text);
            Execute<IPointerClickHandler>(go, h => h.OnPointerClick(data));
            Frame();
        }
        public static void Click(Button button) => PointerClick(button.gameObject);

        public static void PointerEnter(GameObject go)
        {
            if (Reachable(go)) Hover(go, new PointerEventData { position = Input.mousePosition }, true);
            Frame();
        }
        public static void PointerExit(GameObject go)
        {
            Hover(go, new PointerEventData { position = Input.mousePosition }, false);
            Frame();
        }

        public static void Drag(GameObject go, Vector2 from, Vector2 to, GameObject dropOn)
        {
            if (!Reachable(go)) { Frame(); return; }
            Input.mousePosition = from;
            var data = new PointerEventData { position = from };
            Execute<IPointerDownHandler>(go, h => h.OnPointerDown(data));
            data.pointerDrag = Handler<IBeginDragHandler>(go) ?? Handler<IDragHandler>(go);
            if (data.pointerDrag == null) { Frame(); return; }
            Send<IBeginDragHandler>(data.pointerDrag, h => h.OnBeginDrag(data));
            Frame();
            const int steps = 4;
            for (int i = 1; i <= steps; i++)
            {
                data.position = Vector2.Lerp(from, to, (float)i / steps);
                Input.mousePosition = data.position;
                Send<IDragHandler>(data.pointerDrag, h => h.OnDrag(data));
                Frame();
            }
            if (Reachable(dropOn))
            {
                Hover(dropOn, data, true);
                Execute<IDropHandler>(dropOn, h => h.OnDrop(data));
            }
            if (data.pointerDrag != null) Send<IEndDragHandler>(data.pointerDrag, h => h.OnEndDrag(data));
            Frame();
        }

        public static void Type(TMP_InputField field, string typed)
        {
            if (!field.IsInteractable() || field.readOnly) { Frame(); return; }
            field.onSelect.Invoke(field.text);
            foreach (char c in typed) field.text = c == '\b' ? field.text.Substring(0, Math.Max(0, field.text.Length - 1)) : field.text + c;
            field.onEndEdit.Invoke(field.text);
            Frame();
        }
        public static void Type(InputField field, string typed)
        {
            if (!field.IsInteractable() || field.readOnly) { Frame(); return; }
            foreach (char c in typed) field.text = c == '\b' ? field.text.Substring(0, Math.Max(0, field.text.Length - 1)) : field.text + c;
            field.onEndEdit.Invoke(field.text);
            Frame();
        }

        public static void Choose(TMP_Dropdown dropdown, int index)
        {
            if (dropdown.IsInteractable())
            {
                dropdown.expanded = true;
                dropdown.value = index;
                dropdown.Hide();
            }
            Frame();
        }
        public static void Choose(Dropdown dropdown, int index)
        {
            if (dropdown.IsInteractable()) dropdown.value = index;
            Frame();
        }

        // Hit by the pointer: active, and no CanvasGroup above it lets rays through.
        static bool Reachable(GameObject go)
        {
            if (go == null || !go.activeInHierarchy) return false;
            return go.GetComponentsInParent<CanvasGroup>().All(g => !g.enabled || g.blocksRaycasts);
        }
        // The object itself or its nearest parent with an enabled handler of that kind, as ExecuteEvents.ExecuteHierarchy.
        static GameObject Handler<T>(GameObject go) where T : class
        {
            for (Transform t = go.transform; t != null; t = t.parent)
                if (Handlers<T>(t.gameObject).Any()) return t.gameObject;
            return null;
        }
        static void Execute<T>(GameObject go, Action<T> call) where T : class
        {
            GameObject target = Handler<T>(go);
            if (target != null) Send(target, call);
        }
        static void Send<T>(GameObject go, Action<T> call) where T : class
        {
            foreach (T h in Handlers<T>(go).ToList())
            {
                try { call(h); }
                catch (Exception ex) { Exceptions.Add(ex); Debug.LogException(ex); }
            }
        }
        static IEnumerable<T> Handlers<T>(GameObject go) where T : class
            => go.GetComponents<Component>().Where(c => c is T && (!(c is Behaviour b) || b.isActiveAndEnabled)).Cast<T>();
        // Enter and exit go to the object and each parent, as the pointer comes over or leaves all of them.
        static void Hover(GameObject go, PointerEventData data, bool enter)
        {
            for (Transform t = go.transform; t != null; t = t.parent)
                if (enter) Send<IPointerEnterHandler>(t.gameObject, h => h.OnPointerEnter(data));
                else Send<IPointerExitHandler>(t.gameObject, h => h.OnPointerExit(data));
        }
    }
}
