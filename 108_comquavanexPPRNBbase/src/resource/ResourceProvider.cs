/*
 * Declares an empty class whose only member is a no-argument constructor.
 */
namespace com.quavanex.PPRNBbase.resource {

public class ResourceProvider {
    
    public ResourceProvider() {
        return;
    }
}

}
