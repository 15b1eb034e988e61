/*
 * Holds eight public float fields, each starting at zero, with no behavior of its own.
 */
namespace EmpyreanFrontier {
    public class CompStrategicEvent {
        public float TT = 0;
        public float TE = 0;
        public float VT = 0;
        public float VE = 0;
        public float VF = 0;

        public float ST = 0;
        public float SE = 0;
        public float SF = 0;
    }
}
