/*
 * Switches between tables. Each of the first four buttons hides every table, shows its own table,
 * then hides itself, so each table is opened from its button once.
 */
using Template;

using UnityEngine;
using UnityEngine.UI;

namespace ReversibleReactions {
   public class TableButton : MonoBehaviour {
      [SerializeField] private Button[] button;
      [SerializeField] private GameObject[] table;

      private int i;

      private void Awake() {
         // Awake needs at least four entries in button, and table must have an entry at each of
         // those indices.
         button[0].onClick.AddListener(() => Table1ButtonClick(0));
         button[1].onClick.AddListener(() => Table1ButtonClick(1));
         button[2].onClick.AddListener(() => Table1ButtonClick(2));
         button[3].onClick.AddListener(() => Table1ButtonClick(3));
      }

      private void Table1ButtonClick(int i) {
         foreach (var tableObjs in table) {
            tableObjs.SetActive(false);
         }

         table[i].SetActive(true);
         button[i].gameObject.SetActive(false);
         i++;
      }
   }
}
