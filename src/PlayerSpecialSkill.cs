public class PlayerSpecialSkill
{
}
