namespace NinjaJump.UI.Game
{
    /// <summary>
    /// A chance that holds from a start distance up to, not including, an end distance. A segment
    /// given an amount gives that many platforms: each read of Chance uses one, and a used-up
    /// segment is no longer active.
    /// </summary>
    public sealed class ChanceSegment
    {
        private readonly int _start;
        private readonly int _end;
        private readonly float _chance;
        private readonly bool _limited;
        private int _amount;

        public ChanceSegment(int start, int end, float chance)
        {
            _start = start;
            _end = end;
            _chance = chance;
        }

        public ChanceSegment(int start, int end, float chance, int amount) : this(start, end, chance)
        {
            _limited = true;
            _amount = amount;
        }

        public float Chance
        {
            get
            {
                if (_limited)
                {
                    _amount--;
                }
                return _chance;
            }
        }

        public bool SegmentIsActive(int distance)
        {
            return distance >= _start && distance < _end && (!_limited || _amount > 0);
        }
    }
}
