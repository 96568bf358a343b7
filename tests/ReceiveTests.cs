using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using QLVB.Domain.Entities;
using QLVB.DTO.Truclienthongtinh;
using QLVB.Truclienthong.Tructinh;
using Xunit;

namespace QLVB.Truclienthong.Tests
{
    public class ReceiveTests
    {
        [Fact]
        public void NhanVanbanAsync_stores_the_document_and_its_attachment_and_answers_01()
        {
            using (var env = new TestEnvironment())
            {
                // SendAndReceive has A send a document to B and returns the mail row B stored for
                // it, which the assertions below read field by field.
                var mail = env.SendAndReceive();

                Assert.Equal("12/SNV-VP", mail.strkyhieu);
                Assert.Equal("Trích yếu 12", mail.strtrichyeu);
                Assert.Equal("Nguyễn Văn An", mail.strnguoiky);
                // The sender's name must come from A's gateway entry, and its code must be A's
                // code H01.01.
                Assert.Equal(env.Org(env.A).Name, mail.strnoiguivb);
                Assert.Equal("H01.01", mail.strmadinhdanh);
                Assert.Equal(3, mail.intsoban);
                Assert.Equal(enumVanbandenmail.intnhanvanbantu.Truclienthongtinh, mail.intnhanvanbantu);
                // A stored attachment must switch the row's attachment flag to Danhsachtepdinhkem.
                Assert.Equal((int)enumVanbandenmail.intattach.Danhsachtepdinhkem, mail.intattach);
                var attachment = env.B.MailAttachments.Single();
                Assert.Equal("vb1.txt", attachment.strtenfile);
                // strduongdan must point at a file on disk that holds the sent content.
                Assert.Equal("Nội dung văn bản 12", File.ReadAllText(attachment.strduongdan));
                // Receiving must answer A with exactly one status message coded "01" and mark B's
                // incoming document message as finished.
                var status = env.MessagesTo(env.A, "6.1.0.1").Single();
                Assert.Equal("01", TestEnvironment.Value(TestEnvironment.Content(status), "StatusCode"));
                Assert.True(env.MessagesTo(env.B, "1.1.0.1").Single().Finished);
            }
        }

        [Fact]
        public void NhanVBByMessageID_receives_the_one_message()
        {
            using (var env = new TestEnvironment())
            {
                // An outgoing document with number 12 and code "SNV-VP" is expected to arrive with
                // the symbol "12/SNV-VP", as the assertion below checks.
                env.AddOutgoing(1, 12, "SNV-VP");
                env.A.CreateManager().GuiVanBanAsync(1, new[] { env.Vm(env.B) }).Wait();
                var message = env.MessagesTo(env.B, "1.1.0.1").Single();

                // The message is fetched by the Id the gateway gave it, not by polling the inbox.
                env.B.CreateManager().NhanVBByMessageID(message.Id);

                // The receive call is not awaited, so the test waits for the message to be
                // finished before it reads B's rows.
                TestEnvironment.WaitFor(() => message.Finished);
                Assert.Equal("12/SNV-VP", env.B.Vanbandenmails.Single().strkyhieu);
            }
        }

        [Fact]
        public void ReceiveStatusAsync_applies_the_status_to_the_send_row_and_its_history()
        {
            using (var env = new TestEnvironment())
            {
                env.SendAndReceive();

                // ReceiveStatusAsync is not awaited either, so the assertions first wait until A's
                // status message is finished.
                env.A.CreateManager().ReceiveStatusAsync();

                TestEnvironment.WaitFor(() => env.MessagesTo(env.A, "6.1.0.1").Single().Finished);
                var send = env.A.GuiVanbans.Single();
                // The status "01" must set the send row's reply state to Danhan.
                Assert.Equal((int)enumGuiVanban.inttrangthaiphanhoi.Danhan, send.inttrangthaiphanhoi);
                // Exactly one history row must be added. It is linked to the send row's id and
                // carries the code, the receiving unit's name and the description of the status.
                var history = env.A.TinhhinhXulys.Single();
                Assert.Equal(send.intid, history.intidguivanban);
                Assert.Equal("01", history.strmaxuly);
                Assert.Equal(env.Org(env.B).Name, history.strphongban);
                Assert.Equal("Phần mềm đã nhận văn bản", history.strdiengiai);
            }
        }

        [Fact]
        public void A_status_for_a_document_that_does_not_exist_is_reported()
        {
            using (var env = new TestEnvironment())
            {
                env.SendAndReceive();
                // Clearing A's outgoing documents leaves the incoming status pointing at a
                // document that no longer exists.
                env.A.Vanbandis.Clear();

                env.A.CreateManager().ReceiveStatusAsync();

                TestEnvironment.WaitFor(() => env.A.Errors.Count == 1);
                var status = env.MessagesTo(env.A, "6.1.0.1").Single();
                // The message must keep the error text "Can't find document" and stay unfinished,
                // and a status error (type 2) must be logged.
                Assert.Equal("Can't find document", status.ErrorMessage);
                Assert.False(status.Finished);
                Assert.Equal(2, env.A.Errors.Single().intloai);
                // The send row must not be touched, so its reply state stays null.
                Assert.Null(env.A.GuiVanbans.Single().inttrangthaiphanhoi);
            }
        }

        [Fact]
        public void A_status_without_its_status_element_is_reported()
        {
            using (var env = new TestEnvironment())
            {
                // This status is a base64-encoded envelope with a Header and nothing else, so the
                // status element it should carry is absent.
                env.SendRaw(env.B, env.A, "6.1.0.1", "", TrucFormat.Base64Encode(
                    "<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\"><SOAP-ENV:Header /></SOAP-ENV:Envelope>"));

                env.A.CreateManager().ReceiveStatusAsync();

                TestEnvironment.WaitFor(() => env.A.Errors.Count == 1);
                var status = env.MessagesTo(env.A, "6.1.0.1").Single();
                Assert.NotNull(status.ErrorMessage);
                Assert.False(status.Finished);
                Assert.Equal(2, env.A.Errors.Single().intloai);
            }
        }

        [Fact]
        public void A_document_whose_sender_code_is_not_on_the_gateway_is_received_once_and_can_be_answered()
        {
            using (var env = new TestEnvironment())
            {
                var edxmlCode = env.Org(env.A).EdxmlCode;
                // Both documents carry A's edxml code as issuer code. The first also names the
                // issuer and the second does not.
                env.SendRaw(env.A, env.B, "1.1.0.1", "", TestEnvironment.Body("so-ky-hieu-van-ban", "6/SNV", "ma-noi-phat-hanh", edxmlCode, "ten-noi-phat-hanh", "Sở Nội vụ"));
                env.SendRaw(env.A, env.B, "1.1.0.1", "", TestEnvironment.Body("so-ky-hieu-van-ban", "7/SNV", "ma-noi-phat-hanh", edxmlCode));
                var manager = env.B.CreateManager();

                // Two runs must still store each document once, because the first run marks both
                // messages finished.
                manager.NhanVanbanAsync().Wait();
                manager.NhanVanbanAsync().Wait();

                Assert.Equal(new[] { "6/SNV", "7/SNV" }, env.B.Vanbandenmails.Select(m => m.strkyhieu));
                // The issuer name is taken from the body when present, and otherwise left null
                // here instead of being filled in.
                Assert.Equal(new[] { "Sở Nội vụ", null }, env.B.Vanbandenmails.Select(m => m.strnoiguivb));
                Assert.All(env.MessagesTo(env.B, "1.1.0.1"), m => Assert.True(m.Finished));

                // These rows make B's outgoing document 1 a reply to "6/SNV": incoming document 4
                // is linked to the first mail row, and a Traloivanbandi link ties document 1 to
                // document 4.
                env.B.Vanbandis.Add(new Vanbandi { intid = 1, intso = 3, strkyhieu = "STC-KH", strngayky = DateTime.Today, strtraloivanbanso = "6/SNV" });
                env.B.Vanbandens.Add(new Vanbanden { intid = 4, intidvanbandenmail = env.B.Vanbandenmails[0].intid });
                env.B.Hoibaovanbans.Add(new Hoibaovanban { intTransID = 1, intRecID = 4, intloai = (int)Hoibaovanban.enumLoai.Traloivanbandi });
                Assert.True(manager.GuiVanBanAsync(1, new[] { env.Vm(env.A) }).Result);
                var reply = TestEnvironment.Content(env.MessagesTo(env.A, "1.1.0.1").Single());
                // The reply sent to A must carry the answered symbol "6/SNV" and an empty
                // guiding-unit field.
                Assert.Equal("6/SNV", TestEnvironment.Value(reply, "so-phat-hanh-chi-dao"));
                Assert.Equal("", TestEnvironment.Value(reply, "don-vi-chi-dao"));
                // Sending a processing status for incoming document 4 back to its sender must
                // report failure (false).
                Assert.False(manager.SendStatusAsync(4, new List<StatusVB> { new StatusVB { status = "03", strmota = "Đã phân công" } }).Result);
            }
        }

        [Fact]
        public void A_run_receives_at_most_ten_messages()
        {
            using (var env = new TestEnvironment())
            {
                // Twelve documents are queued for B so that one run cannot take them all.
                for (var i = 1; i <= 12; i++)
                {
                    env.SendRaw(env.A, env.B, "1.1.0.1", "", TestEnvironment.Body("so-ky-hieu-van-ban", i + "/SNV", "ten-noi-phat-hanh", "Sở Nội vụ"));
                }
                var manager = env.B.CreateManager();

                manager.NhanVanbanAsync().Wait();
                // One run must store only 10 and leave 2 unfinished, and the second run must pick
                // up the remaining 2, for 12 in total.
                Assert.Equal(10, env.B.Vanbandenmails.Count);
                Assert.Equal(2, env.MessagesTo(env.B, "1.1.0.1").Count(m => !m.Finished));

                manager.NhanVanbanAsync().Wait();
                Assert.Equal(12, env.B.Vanbandenmails.Count);
            }
        }

        [Fact]
        public void A_body_that_is_not_xml_is_reported_once_and_left_unfinished()
        {
            using (var env = new TestEnvironment())
            {
                // "<a>" is never closed, so the decoded body cannot be parsed as XML.
                env.SendRaw(env.A, env.B, "1.1.0.1", "", TrucFormat.Base64Encode("<a>"));
                var manager = env.B.CreateManager();

                // It is received twice, yet the assertions expect a single logged error (type 1),
                // so an already reported message must not be reported again.
                manager.NhanVanbanAsync().Wait();
                manager.NhanVanbanAsync().Wait();

                var message = env.MessagesTo(env.B, "1.1.0.1").Single();
                Assert.NotNull(message.ErrorMessage);
                Assert.False(message.Finished);
                Assert.Empty(env.B.Vanbandenmails);
                Assert.Equal(1, env.B.Errors.Single().intloai);
                // A failed document must produce no stored row and no status back to A.
                Assert.Empty(env.MessagesTo(env.A, "6.1.0.1"));
            }
        }

        [Fact]
        public void A_failed_attachment_download_leaves_the_message_open_and_sends_no_status()
        {
            using (var env = new TestEnvironment())
            {
                // The body refers to the attachment id "F404", which the gateway does not serve,
                // so the download must fail.
                var files = new XElement("attach-files", new XElement("attach-file",
                    new XElement("attach-file-id", "F404"), new XElement("file-name", "missing.pdf")));
                env.SendRaw(env.A, env.B, "1.1.0.1", "", TestEnvironment.Body("so-ky-hieu-van-ban", "5/SNV", "ten-noi-phat-hanh", "Sở Nội vụ"), files);

                env.B.CreateManager().NhanVanbanAsync().Wait();

                var message = env.MessagesTo(env.B, "1.1.0.1").Single();
                Assert.False(message.Finished);
                Assert.Contains("F404", message.ErrorMessage);
                // The mail row is still stored, but with Khongcotepdinhkem, no attachment row, a
                // type 1 error and an error message that names the failed id.
                Assert.Equal((int)enumVanbandenmail.intattach.Khongcotepdinhkem, env.B.Vanbandenmails.Single().intattach);
                Assert.Empty(env.B.MailAttachments);
                Assert.Equal(1, env.B.Errors.Single().intloai);
                Assert.Empty(env.MessagesTo(env.A, "6.1.0.1"));
            }
        }

        [Fact]
        public void An_attachment_named_with_a_folder_is_saved_in_the_upload_folder()
        {
            using (var env = new TestEnvironment())
            {
                // A real send to unit C produces a file id that the gateway can actually serve.
                // That id is then reused in a hand-built message to B under the name
                // "scan/vb1.txt".
                env.AddOutgoing(1, 12, "SNV-VP");
                env.A.CreateManager().GuiVanBanAsync(1, new[] { env.Vm(env.C) }).Wait();
                var fileId = (string)XElement.Parse(env.MessagesTo(env.C, "1.1.0.1").Single().Xml).Element("attach-files").Element("attach-file").Element("attach-file-id");
                var files = new XElement("attach-files", new XElement("attach-file",
                    new XElement("attach-file-id", fileId), new XElement("file-name", "scan/vb1.txt")));
                env.SendRaw(env.A, env.B, "1.1.0.1", "", TestEnvironment.Body("so-ky-hieu-van-ban", "5/SNV", "ten-noi-phat-hanh", "Sở Nội vụ"), files);

                env.B.CreateManager().NhanVanbanAsync().Wait();

                var attachment = env.B.MailAttachments.Single();
                // The folder part of the file name must be dropped, so the file lands directly in
                // the "Email" upload folder that SetPathUpload returns.
                Assert.Equal(env.B.SetPathUpload("Email"), Path.GetDirectoryName(attachment.strduongdan));
                Assert.Equal("Nội dung văn bản 12", File.ReadAllText(attachment.strduongdan));
            }
        }

        [Fact]
        public void Send_and_signing_dates_are_read_as_epoch_milliseconds_or_dd_MM_yyyy()
        {
            using (var env = new TestEnvironment())
            {
                var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                var sent = new DateTime(2026, 3, 15, 8, 30, 0, DateTimeKind.Utc);
                var signedAfternoon = new DateTime(2026, 3, 10, 17, 0, 0, DateTimeKind.Utc);
                // Epoch milliseconds as send date: strngayguivb must equal that instant converted
                // to local time.
                env.SendRaw(env.A, env.B, "1.1.0.1", ((long)(sent - epoch).TotalMilliseconds).ToString(),
                    TestEnvironment.Body("so-ky-hieu-van-ban", "1/SNV", "ten-noi-phat-hanh", "Sở Nội vụ", "ngay-phat-hanh", ((long)(signedAfternoon - epoch).TotalMilliseconds).ToString()));
                // Dates given as dd/MM/yyyy, such as "16/03/2026" and "09/03/2026", must be read
                // as midnight of that day.
                env.SendRaw(env.A, env.B, "1.1.0.1", "16/03/2026",
                    TestEnvironment.Body("so-ky-hieu-van-ban", "2/SNV", "ten-noi-phat-hanh", "Sở Nội vụ", "ngay-phat-hanh", "09/03/2026"));
                // With an empty send date, strngayguivb must fall back to "ngay-ban-hanh-chi-dao",
                // here 02/03/2026.
                env.SendRaw(env.A, env.B, "1.1.0.1", "",
                    TestEnvironment.Body("so-ky-hieu-van-ban", "3/SNV", "ten-noi-phat-hanh", "Sở Nội vụ", "ngay-ban-hanh-chi-dao", "02/03/2026"));

                env.B.CreateManager().NhanVanbanAsync().Wait();

                var rows = env.B.Vanbandenmails.ToDictionary(m => m.strkyhieu);
                Assert.Equal(sent.ToLocalTime(), rows["1/SNV"].strngayguivb);
                Assert.Equal(new DateTime(2026, 3, 11, 17, 0, 0), rows["1/SNV"].strngayky);
                Assert.Equal(new DateTime(2026, 3, 16), rows["2/SNV"].strngayguivb);
                Assert.Equal(new DateTime(2026, 3, 9), rows["2/SNV"].strngayky);
                Assert.Equal(new DateTime(2026, 3, 2), rows["3/SNV"].strngayguivb);
            }
        }

        [Fact]
        public void Type_and_urgency_match_by_name_ignoring_case_and_a_missing_sender_name_comes_from_the_gateway()
        {
            using (var env = new TestEnvironment())
            {
                env.B.PhanloaiVanbans.Add(new PhanloaiVanban { intid = 7, strtenvanban = "Công văn" });
                env.B.Tinhchatvanbans.Add(new Tinhchatvanban { intid = 4, strtentinhchatvb = "Hỏa tốc" });
                // Upper-case "CÔNG VĂN" and "HỎA TỐC" must match the rows stored as "Công văn" (id
                // 7) and "Hỏa tốc" (id 4).
                env.SendRaw(env.A, env.B, "1.1.0.1", "", TestEnvironment.Body("so-ky-hieu-van-ban", "8/SNV", "ten-loai-van-ban", "CÔNG VĂN", "do-khan", "HỎA TỐC"));

                env.B.CreateManager().NhanVanbanAsync().Wait();

                var mail = env.B.Vanbandenmails.Single();
                Assert.Equal(7, mail.intidphanloaivanbanden);
                Assert.Equal(4, mail.intkhan);
                // With no issuer name in the body, the code H01.01 and the name must come from A's
                // gateway entry.
                Assert.Equal("H01.01", mail.strmadinhdanh);
                Assert.Equal(env.Org(env.A).Name, mail.strnoiguivb);
            }
        }
    }
}
