/*
 * Declares two enums with four members each, numbered 0 to 3 in declaration order.
 */
namespace LordsMobile_calk.MControls
{
    public enum TypeArm { Infantry, Shooter, Cavalery, Catapults };
    public enum TypeClassArm { T1, T2, T3, T4 };
}
