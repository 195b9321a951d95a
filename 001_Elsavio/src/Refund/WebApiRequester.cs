/*
 * Builds refund requests and sends them through the global web API requester, returning
 * observables that yield the typed server response. List fetches the player's refund data by GET.
 * RefundCreateTicket and RefundConfirm copy the same six bank-account fields into a private
 * request object and POST it to their own endpoint. No state is kept between calls.
 */
using System;
using Elsavio.Core.WebApi.Response.Refund;
using Elsavio.WebApi;
using Elsavio.Core.Game.Refund;
using UniRx;

namespace Elsavio.Refund
{
    public class WebApiRequester
    {
        /// <summary>
        /// A GET with no body; the observable yields whatever the requester reads back from the
        /// refund endpoint as GetPlayerRefundResponse.
        /// </summary>
        public static IObservable<GetPlayerRefundResponse> List()
        {
            return GlobalContainer.WebApiRequester.Get<GetPlayerRefundResponse>("Refund/GetPlayerRefund", true);
        }

        /// <summary>
        /// Copies the arguments one-to-one into a RefundCreateTicketReauest and posts it. Values
        /// are passed on as given, with no trimming or null checks here.
        /// </summary>
        public static IObservable<RefundCreateTicketResponse> RefundCreateTicket(string email,
                                                                                 string bankName,
                                                                                 string branchName,
                                                                                 AccountType accountType,
                                                                                 string accountNumber,
                                                                                 string accountHolder)
        {
            // AccountType is sent as the enum's numeric value narrowed to a byte, so an enum
            // member with value 2 goes out as 2 rather than as its name.
            var reauest = new RefundCreateTicketReauest()
            {
                Email = email,
                BankName = bankName,
                BranchName = branchName,
                AccountType = (byte) accountType,
                AccountNumber = accountNumber,
                AccountHolder = accountHolder
            };

            return GlobalContainer.WebApiRequester.Post<RefundCreateTicketReauest,RefundCreateTicketResponse>("Refund/RefundCreateTicket", reauest, true);
        }

        /// <summary>
        /// Uses the same fields and mapping as RefundCreateTicket, but the body type is
        /// RefundConfirmReauest and it posts to the confirm endpoint. The reply is still read as
        /// RefundCreateTicketResponse.
        /// </summary>
        public static IObservable<RefundCreateTicketResponse> RefundConfirm(string email,
                                                                            string bankName,
                                                                            string branchName,
                                                                            AccountType accountType,
                                                                            string accountNumber,
                                                                            string accountHolder)
        {
            var reauest = new RefundConfirmReauest()
            {
                Email = email,
                BankName = bankName,
                BranchName = branchName,
                AccountType = (byte) accountType,
                AccountNumber = accountNumber,
                AccountHolder = accountHolder
            };

            return GlobalContainer.WebApiRequester.Post<RefundConfirmReauest,RefundCreateTicketResponse>("Refund/RefundConfirm", reauest, true);
        }


        /// <summary>
        /// Private body type whose properties mirror the RefundCreateTicket parameters, with
        /// AccountType already reduced to a byte.
        /// </summary>
        class RefundCreateTicketReauest
        {
            public string Email { get; set; }
            public string BankName { get; set; }
            public string BranchName { get; set; }
            public byte AccountType { get; set; }
            public string AccountNumber { get; set; }
            public string AccountHolder { get; set; }
        }

        /// <summary>
        /// Body for RefundConfirm, field-for-field the same as RefundCreateTicketReauest but kept
        /// as a separate type.
        /// </summary>
        class RefundConfirmReauest
        {
            public string Email { get; set; }
            public string BankName { get; set; }
            public string BranchName { get; set; }
            public byte AccountType { get; set; }
            public string AccountNumber { get; set; }
            public string AccountHolder { get; set; }
        }
    }
}
