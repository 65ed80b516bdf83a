/*
 * Moves a background element sideways each frame and respawns it at a random spot once its local x
 * drops below -200. Init must run before Start, which applies a speed jitter and the first
 * respawn.
 */
using UnityEngine;

namespace NinjaJump.UI.Game.Backgrounds
{
    public class BackgroundElementController
        : MonoBehaviour
    {
        private float Speed;
        private int Depth;
        private int MaxHeight;

        public void Init(int startSpeed, int depth, int maxHeight)
        {
            this.Speed = startSpeed;
            this.Depth = depth;
            this.MaxHeight = maxHeight;
        }

        protected void Start()
        {
            // Cuts speed by up to a tenth at random: a start speed of 50 ends between 45 and 50.
            this.Speed -= (this.Speed / 10) * Random.value;
            this.Respawn();
        }

        protected virtual void Respawn()
        {
            Vector3 position = Vector3.zero;
            position.z += this.Depth;

            // Height is random between 0 and MaxHeight, start x between 200 and 700, and depth
            // comes from Depth.
            position.y = Random.Range(position.y, this.MaxHeight);
            position.x += Random.value * 500 + 200;

            this.transform.position = position;
        }

        protected void Update()
        {
            this.transform.Translate(new Vector3(Speed * Time.deltaTime, 0, 0));

            if(this.BehindEdison())
            {
                this.Respawn();
            }
        }

        private bool BehindEdison()
        {
            if(this.transform.localPosition.x < -200)
            {
                return true;
            }
            return false;
        }
    }
}
