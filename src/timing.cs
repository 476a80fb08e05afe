/*
 * Holds one timed run: its start and stop speeds, elapsed value, start and end times and file
 * name.
 */
using System;

namespace glo2vbo
{
    public struct timing
    {
        public double startSpeed;
        public double stopSpeed;
        public double elapsed;
        public DateTime startTime;
        public DateTime endTime;
        public string file;
    }
}
