/*
 * Enumerations shared by the runner game for animation states, collider sides, pickup kinds and
 * building sizes. They hold no logic, and each member takes its implicit integer value in
 * declaration order, starting at zero.
 */
namespace Games.BharatRun
{
    /// <summary>
    /// Each name pairs an action with the runner's current gear, as in runSkisMagnet. none is
    /// member zero, so a field of this type that is never set reads as none.
    /// </summary>
    public enum TypeAniRun
    {
        none,
        idleMenu,
        runNormal,
        runMagnet,
        runSkis,
        runSkisMagnet,
        runRocket,
        runRocketMagnet,
        runCable,
        runCableMagnet,
        runJumper,
        runBonus,
        jumpNormal,
        jumpPower,
        jumpMagnet,
        jumpMagnetPower,
        jumpSkis,
        jumpSkisPower,
        jumpSkisMagnet,
        jumpSkisMagnetPower,
        fallNormal,
        fallMagnet,
        fallSkis,
        fallSkisMagnet,
        fallRocket,
        fallCable,
        fallJumper,
        moveNormalLeft,
        moveMagnetLeft,
        moveSkisLeft,
        moveSkisMagnetLeft,
        moveRocketLeft,
        moveRocketMagnetLeft,
        moveCableLeft,
        moveCableMagnetLeft,
        moveNormalRight,
        moveMagnetRight,
        moveSkisRight,
        moveSkisMagnetRight,
        moveRocketRight,
        moveRocketMagnetRight,
        moveCableRight,
        moveCableMagnetRight,
        downNormal,
        downMagnet,
        downSkis,
        downSkisMagnet,
        callSkis,
        balloonUp,
        balloonDown,
        balloonDriver,
        seeSideLeft,
        seeSideRight,
        wallLeftSkis,
        wallRightSkis,
        wallLeftSkisMagnet,
        wallRightSkisMagnet,
        dieFront,
        dieBack,
        dieBackScene,
    }

    public enum TypeCollider
    {
        top,
        bottom,
        right,
        left,
        front,
        slower,
    }

    public enum TypeMagnet
    {
        magnet,
        sneaker,
        hoverboard
    }

    /// <summary>
    /// Sizes run from S up to _5XL. The leading underscore is needed because a C# identifier cannot
    /// begin with a digit.
    /// </summary>
    public enum e_BuildingType
    {
        S,
        M,
        L,
        XL,
        _2XL,
        _3XL,
        _4XL,
        _5XL,
    }
}
