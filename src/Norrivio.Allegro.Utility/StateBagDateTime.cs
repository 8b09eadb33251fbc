/*
 * Keeps a DateTime in serializable form as its tick count and rebuilds it when asked. Kind is not
 * stored, so the rebuilt value has Unspecified kind.
 */
using System;

namespace Norrivio.Allegro.Utility
{
    /// <summary>
    /// ViewState に刻みまで保持する日時
    /// </summary>
    [Serializable]
    public class StateBagDateTime
    {
        private readonly long ticks;

        public StateBagDateTime(DateTime dateTime)
        {
            this.ticks = dateTime.Ticks;
        }

        public DateTime ToDateTime()
        {
            return new DateTime(this.ticks);
        }
    }
}
