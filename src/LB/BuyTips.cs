using UnityEngine;

namespace LB
{
    public class BuyTips : MonoBehaviour
    {
        // Start is called before the first frame update
        void Start()
        {

        }

        public void ClickClose()
        {
            // Closing destroys the whole tips object.
            Destroy(this.gameObject);
        }
    }
}
