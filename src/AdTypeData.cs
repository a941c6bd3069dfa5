/// <summary>
/// Which network serves each ad kind, as the notice server names it; LitJson fills the fields.
/// </summary>
public class AdTypeData {
    public string banner_type;
    public string inst_type;
    public string videoad_type;
    public string nativead_type;
    public string dialogad_type;

    public override string ToString() {
        return "AdTypeData banner_type:" + banner_type + " inst_type:" + inst_type + " videoad_type:" + videoad_type
            + " nativead_type:" + nativead_type + " dialogad_type:" + dialogad_type;
    }
}
