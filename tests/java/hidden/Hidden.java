/** A class in a folder that is not on the class path. */
public class Hidden {
}
