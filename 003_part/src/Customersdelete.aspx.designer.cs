public partial class Customersdelete {
}
