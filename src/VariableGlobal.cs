/// <summary>
/// WarZone treats a chance to close at or below this minimum as not closable.
/// </summary>
public static class VariableGlobal
{
    // le score min d'une region potentielle fermable, 0.1%
    public static float MinChanceToCloseValide = 0.001f;
    // la chance de parer l'attaque avec un block position
    public static float MinBlockChanceToNegateAttack = 0.5f;
}
