/*
 * Internal factory, with no access modifier, that hands out IPPSToBraraFenService instances.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces {
    interface IPPSToBraraFenServiceFactory {
        IPPSToBraraFenService GetPPSToBraraFenService();
    }
}
