// Stand-in for MegaFiers' MegaBox3 bounding box: only its type is used.
public class MegaBox3
{
}
