/*
 * Outcome of a level-change check: whether it is feasible and the level reached.
 */
namespace SelnoTix.Utility.AtcRouteResolver {
    class ProfileTransitionInfo {
        public bool IsPossible { get; set; }
        public int AchievedFL { get; set; }
    }
}
