using UnityEngine;

namespace SyroLio.Core
{
    /// <summary>
    /// Base behaviour of the framework: each Update calls OnUpdate, and OnScheduledUpdate once the
    /// interval given to ScheduleUpdate has passed, again every interval when it repeats.
    /// </summary>
    public abstract class MonoScheduledBehaviour : MonoBehaviour
    {
        private Transform _cachedTransform;

        private bool _scheduled;

        private bool _repeat;

        private float _interval;

        private float _elapsed;

        private bool _released;

        public Transform CachedTransform
        {
            get
            {
                if (_cachedTransform == null)
                {
                    _cachedTransform = transform;
                }
                return _cachedTransform;
            }
        }

        /// <summary>
        /// False keeps OnUpdate and OnScheduledUpdate from being called.
        /// </summary>
        protected virtual bool IsUpdating
        {
            get { return true; }
        }

        protected virtual void Start()
        {
        }

        protected void ScheduleUpdate(float interval, bool repeat)
        {
            _interval = interval;
            _repeat = repeat;
            _elapsed = 0f;
            _scheduled = true;
        }

        private void Update()
        {
            if (!IsUpdating)
            {
                return;
            }

            OnUpdate();

            if (_scheduled)
            {
                _elapsed += Time.deltaTime;
                if (_elapsed >= _interval)
                {
                    _elapsed = 0f;
                    _scheduled = _repeat;
                    OnScheduledUpdate();
                }
            }
        }

        private void OnDestroy()
        {
            ReleaseResources();
        }

        protected void ReleaseResources()
        {
            if (!_released)
            {
                _released = true;
                OnReleaseResources();
            }
        }

        protected virtual void OnUpdate()
        {
        }

        protected virtual void OnScheduledUpdate()
        {
        }

        /// <summary>
        /// Called once when the behaviour is destroyed.
        /// </summary>
        protected virtual void OnReleaseResources()
        {
        }
    }
}
